/*
 * Works as the inverse of the other converters: false gives the shared attention image and true
 * gives null, so nothing is shown.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ALVATEC.Movie.View.Russian.ValueConverter
{
    public class BindingIsMobileView : IValueConverter
    {
        public static BitmapImage imageAttention = new BitmapImage(new Uri("/Images/Playlist/Attention.png", UriKind.Relative));

        public object Convert(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-bool value fails to unbox to bool and throws.
            if (!((bool)value))
            {
                return imageAttention;
            }
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // It always throws, so it can be used only in one-way bindings.
            throw new System.NotImplementedException();
        }

    }
}
