using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// The current user's uninstall entry of an installed ClickOnce application, with what the
    /// uninstall steps need from it.
    /// </summary>
    public class UninstallInfo
    {
        public const string UninstallRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        public string Key { get; private set; }
        public string UninstallString { get; private set; }
        public string ShortcutFolderName { get; private set; }
        public string ShortcutFileName { get; private set; }

        /// <summary>
        /// The public key token quoted in UninstallString; the application's registry keys and
        /// store folders carry it in their names.
        /// </summary>
        public string PublicKeyToken
        {
            get
            {
                Match match = Regex.Match(UninstallString ?? "", @"PublicKeyToken=([0-9a-fA-F]{16})");
                return match.Success ? match.Groups[1].Value : null;
            }
        }

        /// <summary>
        /// Returns the entry whose DisplayName equals displayName exactly, or null when none does.
        /// </summary>
        public static UninstallInfo Find(string displayName)
        {
            using (RegistryKey uninstall = Registry.CurrentUser.OpenSubKey(UninstallRegistryPath))
            {
                if (uninstall == null)
                    return null;
                foreach (string keyName in uninstall.GetSubKeyNames())
                {
                    using (RegistryKey application = uninstall.OpenSubKey(keyName))
                    {
                        if (application == null || displayName != application.GetValue("DisplayName") as string)
                            continue;
                        return new UninstallInfo
                        {
                            Key = keyName,
                            UninstallString = application.GetValue("UninstallString") as string,
                            ShortcutFolderName = application.GetValue("ShortcutFolderName") as string,
                            ShortcutFileName = application.GetValue("ShortcutFileName") as string
                        };
                    }
                }
            }
            return null;
        }
    }
}
