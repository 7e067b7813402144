/*
 * Prepare builds the shortcut path from the entry's folder and file names under the Programs
 * folder, and keeps the path only if the file exists. Execute then deletes the shortcut, and also
 * the folder if nothing is left in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// Deletes the application's Start menu shortcut, and its folder when nothing else is left in it.
    /// </summary>
    public class RemoveStartMenuEntry : IUninstallStep
    {
        private readonly UninstallInfo _uninstallInfo;
        private string _folder;
        private string _shortcut;

        public RemoveStartMenuEntry(UninstallInfo uninstallInfo)
        {
            _uninstallInfo = uninstallInfo;
        }

        public void Prepare(List<string> componentsToRemove)
        {
            // Empty where the system has no Start menu, as under Mono.
            string programs = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
            // If the entry lacks either name, there is no path to build, so nothing is removed.
            if (programs == "" || _uninstallInfo.ShortcutFolderName == null || _uninstallInfo.ShortcutFileName == null)
                return;
            string folder = Path.Combine(programs, _uninstallInfo.ShortcutFolderName);
            // For example, folder "Lorvinex" and file "Lorvinex Ebdys Test" give
            // Programs\Lorvinex\Lorvinex Ebdys Test.appref-ms.
            string shortcut = Path.Combine(folder, _uninstallInfo.ShortcutFileName + ".appref-ms");
            if (!File.Exists(shortcut))
                return;
            // Both fields are set together, so a null _shortcut tells Execute and
            // PrintDebugInformation to do nothing.
            _folder = folder;
            _shortcut = shortcut;
        }

        public void PrintDebugInformation()
        {
            if (_shortcut != null)
                Console.WriteLine("Delete shortcut {0}", _shortcut);
        }

        public void Execute()
        {
            if (_shortcut == null)
                return;
            File.Delete(_shortcut);
            // The non-recursive delete runs only on an empty folder, so other shortcuts sharing
            // the folder are kept.
            if (!Directory.EnumerateFileSystemEntries(_folder).Any())
                Directory.Delete(_folder);
        }

        public void Dispose()
        {
        }
    }
}
