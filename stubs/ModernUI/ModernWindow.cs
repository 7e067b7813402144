// Stand-in for ModernUI's ModernWindow: a plain Window that shows the page at ContentSource and
// the display names of its links in its title, with no styles, themes or navigation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI")]

namespace FirstFloor.ModernUI
{
    public class ModernWindow : Window
    {
        private readonly List<LinkGroup> _menuLinkGroups = new List<LinkGroup>();
        private readonly List<Link> _titleLinks = new List<Link>();
        private Uri _contentSource;

        public ModernWindow()
        {
            Loaded += (sender, e) => Title = String.Join(" - ", MenuLinkGroups.SelectMany(x => x.Links).Concat(TitleLinks).Select(x => x.DisplayName));
        }

        public Uri ContentSource
        {
            get { return _contentSource; }
            set
            {
                _contentSource = value;
                Content = Application.LoadComponent(value);
            }
        }

        public List<LinkGroup> MenuLinkGroups
        {
            get { return _menuLinkGroups; }
        }

        public List<Link> TitleLinks
        {
            get { return _titleLinks; }
        }
    }
}
