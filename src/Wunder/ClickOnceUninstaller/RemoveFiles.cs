using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// Deletes the folders and files of the ClickOnce store under LocalAppData\Apps\2.0 whose names
    /// start with a component's name: the component folders and their manifests.
    /// </summary>
    public class RemoveFiles : IUninstallStep
    {
        private readonly List<string> _foldersToRemove = new List<string>();
        private readonly List<string> _filesToRemove = new List<string>();

        public void Prepare(List<string> componentsToRemove)
        {
            string store = Path.Combine(Environment.GetEnvironmentVariable("LocalAppData"), "Apps", "2.0");
            if (!Directory.Exists(store))
                return;
            Func<string, bool> isComponent = path => componentsToRemove.Any(x => Path.GetFileName(path).StartsWith(x, StringComparison.OrdinalIgnoreCase));
            _foldersToRemove.AddRange(Directory.GetDirectories(store, "*", SearchOption.AllDirectories).Where(isComponent));
            _filesToRemove.AddRange(Directory.GetFiles(store, "*", SearchOption.AllDirectories).Where(isComponent));
        }

        public void PrintDebugInformation()
        {
            foreach (string folder in _foldersToRemove)
                Console.WriteLine("Delete folder {0}", folder);
            foreach (string file in _filesToRemove)
                Console.WriteLine("Delete file {0}", file);
        }

        public void Execute()
        {
            // A file or folder may already be gone with a folder deleted before it.
            foreach (string file in _filesToRemove.Where(File.Exists))
                File.Delete(file);
            foreach (string folder in _foldersToRemove.Where(Directory.Exists))
                Directory.Delete(folder, true);
        }

        public void Dispose()
        {
        }
    }
}
