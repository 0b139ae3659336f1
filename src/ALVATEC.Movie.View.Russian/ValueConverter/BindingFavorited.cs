/*
 * Turns a bool into an optional image: true gives the shared favorited image, and false gives
 * null, so nothing is shown.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ALVATEC.Movie.View.Russian.ValueConverter
{
    public class BindingFavorited : IValueConverter
    {
        /// <summary>
        /// One static image is shared by every item the converter is used for.
        /// </summary>
        public static BitmapImage imageFavorited = new BitmapImage(new Uri("/Images/Playlist/Favorited.png", UriKind.Relative));

        public object Convert(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-bool value cannot be unboxed to bool here, so it throws.
            if (!((bool)value))
            {
                return null;
            }
            return imageFavorited;
            
        }


        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // It always throws, so it suits one-way bindings only.
            throw new System.NotImplementedException();
        }

    }
}
