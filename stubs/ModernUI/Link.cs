// Stand-in for ModernUI's Link: a named address shown in the window.
using System;

namespace FirstFloor.ModernUI
{
    public class Link
    {
        public string DisplayName { get; set; }

        public Uri Source { get; set; }
    }
}
