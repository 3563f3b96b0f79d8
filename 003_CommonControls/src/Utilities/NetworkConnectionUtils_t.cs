using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Common.Utilities
{
  public static class NetworkConnectionUtils_t
  {
    /// <summary>
    /// Whether any network connection is up, checked off the calling thread.
    /// </summary>
    public static Task<bool> IsConnectedToInternet()
    {
      return Task.Run(() => NetworkInterface.GetIsNetworkAvailable());
    }
  }
}
