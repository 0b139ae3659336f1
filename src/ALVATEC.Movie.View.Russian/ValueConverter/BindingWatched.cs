/*
 * Turns a bool into an optional image: true gives the shared watched image and false gives null,
 * so no marker is drawn.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ALVATEC.Movie.View.Russian.ValueConverter
{
    public class BindingWatched : IValueConverter
    {
        public static BitmapImage imageWatched = new BitmapImage(new Uri("/Images/Playlist/Watched.png", UriKind.Relative));

        public object Convert(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed bool. Null or any other type throws during unboxing.
            if (!((bool)value))
            {
                return null;
            }
            return imageWatched;
            
        }


        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // It always throws, so it is for one-way bindings only.
            throw new System.NotImplementedException();
        }

    }
}
