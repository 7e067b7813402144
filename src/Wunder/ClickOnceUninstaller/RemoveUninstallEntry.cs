/*
 * Prepare opens the current user's Uninstall key writable, Execute deletes the subkey named by the
 * entry's Key, and Dispose closes the handle.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// Deletes the application's uninstall entry, so that UninstallInfo.Find no longer finds it.
    /// </summary>
    public class RemoveUninstallEntry : IUninstallStep
    {
        private readonly UninstallInfo _uninstallInfo;
        private RegistryKey _uninstall;

        public RemoveUninstallEntry(UninstallInfo uninstallInfo)
        {
            _uninstallInfo = uninstallInfo;
        }

        public void Prepare(List<string> componentsToRemove)
        {
            // The handle is writable because DeleteSubKeyTree needs it to be. It is null when the
            // key is absent.
            _uninstall = Registry.CurrentUser.OpenSubKey(UninstallInfo.UninstallRegistryPath, true);
        }

        public void PrintDebugInformation()
        {
            Console.WriteLine(@"Delete registry key {0}\{1}", _uninstall.Name, _uninstallInfo.Key);
        }

        public void Execute()
        {
            // This removes the entry together with all its values, and it is the last step in
            // Uninstaller's list.
            _uninstall.DeleteSubKeyTree(_uninstallInfo.Key);
        }

        public void Dispose()
        {
            if (_uninstall != null)
                _uninstall.Close();
        }
    }
}
