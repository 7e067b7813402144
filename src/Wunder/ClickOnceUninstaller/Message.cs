using System.ComponentModel;

namespace Wunder.ClickOnceUninstaller
{
    /// <summary>
    /// One row of the list on the Home page; Icon names an image under Assets and may change after
    /// the row is shown, so both properties raise PropertyChanged.
    /// </summary>
    public class Message : INotifyPropertyChanged
    {
        private string _content;
        private string _icon;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Content
        {
            get { return _content; }
            set { _content = value; OnPropertyChanged("Content"); }
        }

        public string Icon
        {
            get { return _icon; }
            set { _icon = value; OnPropertyChanged("Icon"); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
