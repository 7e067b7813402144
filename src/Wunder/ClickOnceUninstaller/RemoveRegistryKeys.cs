/*
 * Finds the ClickOnce registry entries of the components and deletes them. Prepare opens the
 * Components and Marks keys under the side-by-side path and remembers each child whose name is in
 * the list. Execute deletes those subtrees through the same open handles, and Dispose closes the
 * handles, so Execute has to run between the two.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// Deletes the component and mark keys of the ClickOnce store in the registry.
    /// </summary>
    public class RemoveRegistryKeys : IUninstallStep
    {
        /// <summary>
        /// Holds every parent that was opened, so Dispose closes each one even when Execute never
        /// runs.
        /// </summary>
        private readonly List<RegistryKey> _parents = new List<RegistryKey>();
        private readonly List<KeyValuePair<RegistryKey, string>> _keysToRemove = new List<KeyValuePair<RegistryKey, string>>();

        public void Prepare(List<string> componentsToRemove)
        {
            foreach (string name in new[] { "Components", "Marks" })
            {
                // The key is opened writable because DeleteSubKeyTree is later called on this same
                // handle. A missing key returns null and is skipped.
                RegistryKey parent = Registry.CurrentUser.OpenSubKey(Uninstaller.SideBySideRegistryPath + @"\" + name, true);
                if (parent == null)
                    continue;
                _parents.Add(parent);
                foreach (string key in parent.GetSubKeyNames())
                {
                    // Contains is an exact, case-sensitive match. Uninstaller builds the list from
                    // the subkey names of these same two keys.
                    if (componentsToRemove.Contains(key))
                        _keysToRemove.Add(new KeyValuePair<RegistryKey, string>(parent, key));
                }
            }
        }

        public void PrintDebugInformation()
        {
            foreach (KeyValuePair<RegistryKey, string> key in _keysToRemove)
                Console.WriteLine(@"Delete registry key {0}\{1}", key.Key.Name, key.Value);
        }

        public void Execute()
        {
            foreach (KeyValuePair<RegistryKey, string> key in _keysToRemove)
                key.Key.DeleteSubKeyTree(key.Value);
        }

        public void Dispose()
        {
            foreach (RegistryKey parent in _parents)
                parent.Close();
        }
    }
}
