using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace ALVATEC.Movie.Model.Utility
{
    /// <summary>
    /// conversions of the catalog's values
    /// </summary>
    public static class Converter
    {
        private const string YOUTUBE_WATCH = "http://www.youtube.com/watch?v=";

        /// <summary>
        /// the YouTube watch link of a video
        /// </summary>
        /// <param name="videoId"></param>
        /// <returns>link</returns>
        public static string LinkYoutube(string videoId)
        {
            return YOUTUBE_WATCH + videoId;
        }

        /// <summary>
        /// the image of a picture encoded in Base64, null when it is empty
        /// </summary>
        internal static BitmapImage toBitmapImage(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(base64)))
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.SetSource(memoryStream);
                return bitmapImage;
            }
        }
    }
}
