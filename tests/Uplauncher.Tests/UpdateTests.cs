/*
 * Both tests drive the launcher through static state: the first sets the live manifest in
 * Filecheck.Live and checks the missing-file list, manifest lookup and MD5 hashing, and the second
 * points the user settings at a temporary game folder, lets an update download fail, and then
 * removes the installer.
 */
using System.Collections.Generic;
using System.IO;
using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.Gameupdate;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using Xunit;

namespace ObroNo.Uplauncher.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void Filecheck_ListsMissingFiles_AndAChangedFileHashesOtherThanListed()
        {
            string gamedirectory = TestSetup.NewFolder();
            File.WriteAllText(Path.Combine(gamedirectory, "TestDrive2.exe"), "game");
            string listedHash = Filecheck.GetMD5(Path.Combine(gamedirectory, "TestDrive2.exe"));
            // The manifest lists the exe with its current hash and cars.big with no hash, so only
            // cars.big can count as missing.
            Filecheck.Live = new UpdateInfos
            {
                File = new List<FileInfos>
                {
                    new FileInfos { FileName = "TestDrive2.exe", FilePath = "TestDrive2.exe", FileHash = listedHash },
                    new FileInfos { FileName = "cars.big", FilePath = "Euro/Bnk/cars.big" }
                }
            };

            // The first list is what the manifest expects and the second is what exists, so the
            // result is the entries found only in the first.
            var missing = Filecheck.CompareFiles(new List<string> { "TestDrive2.exe", "Euro/Bnk/cars.big" }, new List<string> { "TestDrive2.exe" });
            Assert.Equal(new[] { "Euro/Bnk/cars.big" }, missing);
            // A match comes back as the file name followed by the path; an unlisted path gives
            // null.
            Assert.Equal(new[] { "cars.big", "Euro/Bnk/cars.big" }, Filecheck.GetInfo("Euro/Bnk/cars.big"));
            Assert.Null(Filecheck.GetInfo("Euro/unknown.big"));

            // Only the length is checked: 32 characters, the length of an MD5 digest in hex.
            Assert.Equal("e0b9d4b7ba7d8b8a0b5ce0a1d61cdfd0".Length, listedHash.Length);
            File.WriteAllText(Path.Combine(gamedirectory, "TestDrive2.exe"), "changed game");
            Assert.NotEqual(listedHash, Filecheck.GetMD5(Path.Combine(gamedirectory, "TestDrive2.exe")));
        }

        [Fact]
        public void Launcherupdate_AFailedDownloadKeepsTheInstaller_AndDeleteInstallerRemovesIt()
        {
            string gamedirectory = TestSetup.NewFolder();
            File.WriteAllText(Path.Combine(gamedirectory, "installer.exe"), "replacer");
            Database.p2Database.Usersettings.Gamedirectory = gamedirectory;
            // Logging must be on and the log initialised before the update runs, or the failure
            // message the test waits for is never written.
            Database.p2Database.Usersettings.Launcherlogging = true;
            Log.Initlog();

            // There is no update server here, so the download fails and nothing is unpacked.
            Core.Launcherupdater.Launcherupdater.Runupdate();
            // Runupdate may log its failure after it returns, so the test polls the log for up to
            // ten seconds.
            TestSetup.WaitFor(() => File.ReadAllText(Constans.DokumentsFolder + "Launcher.log").Contains("Failed download the Launcher Update"));
            Assert.True(File.Exists(Path.Combine(gamedirectory, "installer.exe")));

            Core.Launcherupdater.Launcherupdater.DeleteInstaller();

            Assert.False(File.Exists(Path.Combine(gamedirectory, "installer.exe")));
        }
    }
}
