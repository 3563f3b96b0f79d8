/*
 * Startup initializer: the base's GFI check runs first, then the KML, Jnx and photo modules, in
 * that order.
 */
using bq;

namespace bc
{
  internal class Initializer_t : InitializerBase_t
  {
    public Initializer_t()
      : base()
    {
      AddModule(new InitializeKmlDataModule_t());
      AddModule(new InitializeJnxDataModule_t());
      AddModule(new InitializePhotoDataModule_t());
    }
  }
}
