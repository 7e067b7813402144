/*
 * Contract for a disposable removal step that receives component names, prints debug details and
 * executes.
 */
using System.Collections.Generic;

namespace Wunder.ClickOnceUninstaller
{
    public interface IUninstallStep : System.IDisposable {
        void Prepare(List<string> componentsToRemove);
        void PrintDebugInformation();
        void Execute();
    }
}
