// Stand-in for ServiceLocator of CommonServiceLocator 1.3 (namespace Microsoft.Practices.ServiceLocation),
// which NuGet does not serve: it hands on to CommonServiceLocator 2.0.5, whose IServiceLocator
// MVVM Light's SimpleIoc implements.
namespace Microsoft.Practices.ServiceLocation
{
  public static class ServiceLocator
  {
    public static CommonServiceLocator.IServiceLocator Current
    {
      get { return CommonServiceLocator.ServiceLocator.Current; }
    }

    public static void SetLocatorProvider(CommonServiceLocator.ServiceLocatorProvider aNewProvider)
    {
      CommonServiceLocator.ServiceLocator.SetLocatorProvider(aNewProvider);
    }
  }
}
