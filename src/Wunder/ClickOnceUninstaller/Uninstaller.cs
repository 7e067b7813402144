using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// Removes an installed ClickOnce application of the current user. ProgramName, InstallUrl and
    /// Messages hold the site chosen by MainWindow and the rows shown by the Home page.
    /// </summary>
    public class Uninstaller
    {
        public const string SideBySideRegistryPath = @"Software\Classes\Software\Microsoft\Windows\CurrentVersion\Deployment\SideBySide\2.0";

        public static string ProgramName { get; set; }
        public static string InstallUrl { get; set; }
        public static MTObservableCollection<Message> Messages { get; set; }

        /// <summary>
        /// Prepares every step with the components that carry the application's public key token,
        /// then runs them; a failing step throws and leaves the later steps undone.
        /// </summary>
        public void Uninstall(UninstallInfo uninstallInfo)
        {
            string token = uninstallInfo.PublicKeyToken;
            if (token == null)
                throw new ArgumentException(String.Format("No public key token in the uninstall entry {0}.", uninstallInfo.Key));

            List<string> componentsToRemove = new List<string>();
            foreach (string name in new[] { "Components", "Marks" })
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SideBySideRegistryPath + @"\" + name))
                {
                    if (key != null)
                        componentsToRemove.AddRange(key.GetSubKeyNames().Where(x => x.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0));
                }
            }

            List<IUninstallStep> steps = new List<IUninstallStep>
            {
                new RemoveFiles(),
                new RemoveStartMenuEntry(uninstallInfo),
                new RemoveRegistryKeys(),
                new RemoveUninstallEntry(uninstallInfo)
            };
            try
            {
                foreach (IUninstallStep step in steps)
                    step.Prepare(componentsToRemove);
                foreach (IUninstallStep step in steps)
                    step.PrintDebugInformation();
                foreach (IUninstallStep step in steps)
                    step.Execute();
            }
            finally
            {
                foreach (IUninstallStep step in steps)
                    step.Dispose();
            }
        }
    }
}
