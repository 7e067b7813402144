// Stand-in for ModernUI's LinkGroup: the links of one menu group.
using System.Collections.Generic;

namespace FirstFloor.ModernUI
{
    public class LinkGroup
    {
        private readonly List<Link> _links = new List<Link>();

        public List<Link> Links
        {
            get { return _links; }
        }
    }
}
