/*
 * These tests install fake applications in the registry and in a temporary file store, then check
 * what Uninstaller and UninstallInfo.Find remove or return. The constructor redirects LocalAppData
 * before any test runs. Install records every registry key it creates, so that Dispose can delete
 * them and restore the variable. Each test runs with its own instance, so it starts from an empty
 * store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Wunder.ClickOnceUninstaller;
using Xunit;

namespace Wunder.ClickOnceUninstaller.Tests
{
    /// <summary>
    /// Lays applications out in the registry and in a temporary LocalAppData as ClickOnce does;
    /// under Mono the registry is the emulation kept in the user's home folder.
    /// </summary>
    public class UninstallerTests : IDisposable
    {
        /// <summary>
        /// Both tokens are 16 hex digits, the form the PublicKeyToken pattern requires, and they
        /// differ so that components can be told apart by token.
        /// </summary>
        private const string Token = "0a1b2c3d4e5f6a7b";
        private const string OtherToken = "f7e6d5c4b3a29180";

        private readonly string _localAppData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Dispose puts this value back; a null value removes the variable again.
        /// </summary>
        private readonly string _previousLocalAppData = Environment.GetEnvironmentVariable("LocalAppData");
        private readonly string _store;
        private readonly List<string> _createdKeys = new List<string>();

        public UninstallerTests()
        {
            Environment.SetEnvironmentVariable("LocalAppData", _localAppData);
            // Component folders sit two levels below Apps\2.0. RemoveFiles searches all
            // subdirectories, so it reaches them at this depth.
            _store = Path.Combine(_localAppData, "Apps", "2.0", "K2X7QW1M.ABC", "PZ4N8T0R.DEF");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LocalAppData", _previousLocalAppData);
            if (Directory.Exists(_localAppData))
                Directory.Delete(_localAppData, true);
            foreach (string key in _createdKeys)
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }

        /// <summary>
        /// Two components with their store folders and manifests, a mark, and an uninstall entry;
        /// returns the paths that belong to the application.
        /// </summary>
        private List<string> Install(string name, string token, string displayName)
        {
            // Every name contains the token, which is how Uninstaller selects components. The
            // store folders and manifests begin with these names, which is how RemoveFiles matches
            // them.
            string host = name + ".host_" + token + "_0001.0000_none_1a2b3c4d5e6f7a8b";
            string library = name + ".core_" + token + "_0001.0000_none_8b7a6f5e4d3c2b1a";
            string mark = name + ".appl_" + token + "_0001.0000_9c8d7e6f5a4b3c2d";
            string manifests = Path.Combine(_store, "manifests");
            List<string> paths = new List<string>
            {
                Uninstaller.SideBySideRegistryPath + @"\Components\" + host,
                Uninstaller.SideBySideRegistryPath + @"\Components\" + library,
                Uninstaller.SideBySideRegistryPath + @"\Marks\" + mark,
                UninstallInfo.UninstallRegistryPath + @"\" + name + "1234abcd",
                Path.Combine(_store, host),
                Path.Combine(_store, library),
                Path.Combine(_store, mark),
                Path.Combine(manifests, host + ".manifest"),
                Path.Combine(manifests, host + ".cdf-ms"),
                Path.Combine(manifests, mark + ".cdf-ms")
            };
            // The first four paths are registry keys and the rest are filesystem paths. Exists
            // relies on this split.
            for (int i = 0; i < 4; i++)
            {
                _createdKeys.Add(paths[i]);
                Registry.CurrentUser.CreateSubKey(paths[i]).Close();
            }
            // CreateSubKey opens the uninstall entry created by the loop so its values can be set.
            using (RegistryKey entry = Registry.CurrentUser.CreateSubKey(paths[3]))
            {
                entry.SetValue("DisplayName", displayName);
                // PublicKeyToken pulls the token out of this string with its regular expression.
                entry.SetValue("UninstallString", "rundll32.exe dfshim.dll,ShArpMaintain " + name + ".application, Culture=neutral, PublicKeyToken=" + token + ", processorArchitecture=msil");
                entry.SetValue("ShortcutFolderName", "Lorvinex");
                entry.SetValue("ShortcutFileName", displayName);
            }
            // Each folder gets a file, so deleting it exercises the recursive delete.
            foreach (string folder in new[] { paths[4], paths[5], paths[6] })
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "data.bin"), name);
            }
            Directory.CreateDirectory(manifests);
            for (int i = 7; i < paths.Count; i++)
                File.WriteAllText(paths[i], name);
            return paths;
        }

        private static bool Exists(string path)
        {
            // Paths from Install starting with "Software" are registry paths under the current
            // user; the temporary paths are absolute and never start that way.
            if (path.StartsWith("Software"))
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
                    return key != null;
            }
            return File.Exists(path) || Directory.Exists(path);
        }

        [Fact]
        public void UninstallRemovesTheApplicationAndLeavesAnotherOne()
        {
            List<string> application = Install("lorv..host", Token, "Lorvinex Ebdys Test");
            // The second application has a different token, so none of its keys, folders or files
            // match the first one's components.
            List<string> other = Install("othe..tool", OtherToken, "Other Tool");

            UninstallInfo info = UninstallInfo.Find("Lorvinex Ebdys Test");
            Assert.NotNull(info);
            new Uninstaller().Uninstall(info);

            // Install writes no .appref-ms file, so Exists never checks a shortcut path.
            Assert.All(application, x => Assert.False(Exists(x), x));
            Assert.All(other, x => Assert.True(Exists(x), x));
            Assert.Null(UninstallInfo.Find("Lorvinex Ebdys Test"));
            Assert.NotNull(UninstallInfo.Find("Other Tool"));
        }

        [Fact]
        public void UninstallOfAnEntryWithoutTokenThrowsAndKeepsTheEntry()
        {
            List<string> application = Install("lorv..host", Token, "Lorvinex Ebdys Test");
            // The replacement string has no PublicKeyToken, so the token becomes null and
            // Uninstall throws before any step is prepared.
            Registry.CurrentUser.CreateSubKey(application[3]).SetValue("UninstallString", "msiexec.exe /x {0}");

            Assert.Throws<ArgumentException>(() => new Uninstaller().Uninstall(UninstallInfo.Find("Lorvinex Ebdys Test")));
            // All ten paths must still exist, which shows nothing was deleted before the
            // exception.
            Assert.All(application, x => Assert.True(Exists(x), x));
        }

        [Fact]
        public void FindMatchesTheExactDisplayNameOnly()
        {
            Install("lorv..host", Token, "Lorvinex Ebdys Test");

            UninstallInfo info = UninstallInfo.Find("Lorvinex Ebdys Test");
            Assert.Equal(Token, info.PublicKeyToken);
            // Find compares with exact string equality, so a prefix, a case difference and a
            // trailing space each return null.
            Assert.Null(UninstallInfo.Find("Lorvinex Ebdys"));
            Assert.Null(UninstallInfo.Find("lorvinex ebdys test"));
            Assert.Null(UninstallInfo.Find("Lorvinex Ebdys Test "));
        }
    }
}
