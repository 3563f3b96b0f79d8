// Stand-in for the software update server, which is not part of this code: it keeps the releases
// published to it in memory and answers the update checks from them.
using System;
using System.Collections.Generic;
using System.IO;

namespace Dorleren
{
  internal static class UpdateServer_t
  {
    internal class Release_t
    {
      public Release_t(string aVersion, string aReleaseNotes, string aInstaller, bool aIsOptional, long aSize)
      {
        Version = aVersion;
        ReleaseNotes = aReleaseNotes;
        Installer = aInstaller;
        IsOptional = aIsOptional;
        Size = aSize;
      }

      public string Version { get; }
      public string ReleaseNotes { get; }
      public string Installer { get; }
      public bool IsOptional { get; }
      public long Size { get; }
    }

    private static readonly List<KeyValuePair<string, Release_t>> mReleases = new List<KeyValuePair<string, Release_t>>();

    /// <summary>
    /// False makes every request fail as an unreachable server does.
    /// </summary>
    public static bool Reachable { get; set; } = true;

    public static void Publish(string aPartNumber, Release_t aRelease)
    {
      lock (mReleases)
      {
        mReleases.Add(new KeyValuePair<string, Release_t>(aPartNumber, aRelease));
      }
    }

    public static void Withdraw(Release_t aRelease)
    {
      lock (mReleases)
      {
        mReleases.RemoveAll(aEntry => aEntry.Value == aRelease);
      }
    }

    /// <summary>
    /// The newest release of the part above aVersion, or null.
    /// </summary>
    public static Release_t FindUpdate(string aPartNumber, string aVersion)
    {
      return Newest(aPartNumber, Version.Parse(aVersion), aRelease => Version.Parse(aRelease.Version));
    }

    public static Release_t FindDeviceUpdate(string aPartNumber, int aSoftwareVersion)
    {
      return Newest(aPartNumber, aSoftwareVersion, aRelease => int.Parse(aRelease.Version));
    }

    /// <summary>
    /// Copies the release's installer into aFolder and returns the copy's path.
    /// </summary>
    public static string Download(Release_t aRelease, string aFolder)
    {
      Connect();
      Directory.CreateDirectory(aFolder);
      string aTarget = Path.Combine(aFolder, Path.GetFileName(aRelease.Installer));
      File.Copy(aRelease.Installer, aTarget, true);
      return aTarget;
    }

    private static Release_t Newest<Version_t>(string aPartNumber, Version_t aCurrent, Func<Release_t, Version_t> aVersionOf) where Version_t : IComparable<Version_t>
    {
      Connect();
      Release_t aNewest = null;
      lock (mReleases)
      {
        foreach (KeyValuePair<string, Release_t> aEntry in mReleases)
        {
          if (aEntry.Key == aPartNumber && aVersionOf(aEntry.Value).CompareTo(aCurrent) > 0)
          {
            aNewest = aEntry.Value;
            aCurrent = aVersionOf(aEntry.Value);
          }
        }
      }
      return aNewest;
    }

    private static void Connect()
    {
      if (!Reachable)
      {
        throw new IOException("The update server cannot be reached.");
      }
    }
  }
}
