/*
 * Turns a bound value into an image by reading its text as an absolute URI; only one direction is
 * supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ALVATEC.Movie.View.Russian.ValueConverter
{
    public class BindingImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The single-argument Uri constructor needs an absolute address, and a null value
            // fails at ToString.
            return new BitmapImage(new System.Uri(value.ToString()));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
