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
    /// Releases published from outside the program: each folder (part number)/(version) below it
    /// holds the release's installer and, if it has them, its ReleaseNotes.txt.
    /// </summary>
    public static string PublishFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UpdateServer");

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
      foreach (KeyValuePair<string, Release_t> aEntry in Releases())
      {
        if (aEntry.Key == aPartNumber && aVersionOf(aEntry.Value).CompareTo(aCurrent) > 0)
        {
          aNewest = aEntry.Value;
          aCurrent = aVersionOf(aEntry.Value);
        }
      }
      return aNewest;
    }

    /// <summary>
    /// The releases published here, then those in PublishFolder.
    /// </summary>
    private static List<KeyValuePair<string, Release_t>> Releases()
    {
      List<KeyValuePair<string, Release_t>> aReleases;
      lock (mReleases)
      {
        aReleases = new List<KeyValuePair<string, Release_t>>(mReleases);
      }
      foreach (string aPart in Directory.Exists(PublishFolder) ? Directory.GetDirectories(PublishFolder) : new string[0])
      {
        foreach (string aFolder in Directory.GetDirectories(aPart))
        {
          string aNotes = Path.Combine(aFolder, "ReleaseNotes.txt");
          foreach (string aInstaller in Directory.GetFiles(aFolder))
          {
            if (aInstaller != aNotes)
            {
              aReleases.Add(new KeyValuePair<string, Release_t>(Path.GetFileName(aPart), new Release_t(Path.GetFileName(aFolder),
                File.Exists(aNotes) ? File.ReadAllText(aNotes) : String.Empty, aInstaller, false, new FileInfo(aInstaller).Length)));
            }
          }
        }
      }
      return aReleases;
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
