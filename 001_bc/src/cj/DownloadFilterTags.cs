/*
 * Holds two small combo box items. One reads a provider's name and id from a native provider
 * pointer once, at construction. The other keeps a cache type number with its name. Both display
 * their name.
 */
using System.Windows.Forms;

using bc;
using br;
using clr;

using gcs;

namespace cj
{
  /// <summary>
  /// This object is used to store a provider in a combo box.
  /// </summary>
  unsafe class ProviderTag_t
  {
    private string mName;
    private ushort mId;

    public ProviderTag_t(Provider_t* aProvider)
    {
      // The pointer itself is not stored; only the name and id read here stay in the tag.
      mName = Module1.rrr(Module1.atyc(aProvider)); 
      mId = Module1.GetProviderId(aProvider);
    }

    public ushort Id
    {
      get { return mId; }
    }

    public override string ToString()
    {
      return mName;
    }
  }
}

namespace bs
{
  class CacheTypeComboBoxItem_t
  {
    public int mOpenCacheType;
    public string mName;

    public CacheTypeComboBoxItem_t(uint aCacheType, string aCacheTypeName)
    {
      // The unsigned value is cast to int; in an unchecked context, values above int.MaxValue come
      // out negative.
      mOpenCacheType = (int)aCacheType;
      mName = aCacheTypeName;
    }

    public override string ToString()
    {
      return mName;
    }
  }
}
