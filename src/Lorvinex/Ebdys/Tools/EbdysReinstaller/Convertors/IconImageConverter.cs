/*
 * Turns a bound value into a bitmap loaded from the application's Assets folder as "<value>.png",
 * or into null when the value is null. Converting back always returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Lorvinex.Ebdys.Tools.EbdysReinstaller.Convertors
{
    public sealed class IconImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                return new BitmapImage(new Uri(String.Format("pack://application:,,,/Assets/{0}.png", value), UriKind.Absolute));
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
