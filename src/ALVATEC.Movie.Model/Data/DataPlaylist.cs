using System.Windows.Media.Imaging;

using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.Utility;

namespace ALVATEC.Movie.Model.Data
{
    /// <summary>
    /// a playlist as the Channel page binds it, with its picture
    /// </summary>
    public class DataPlaylist : IPlaylist
    {
        #region Public Properties
        public int Id { get; set; }
        public string Name { get; set; }
        public int PictureId { get; set; }
        public string GenreId { get; set; }
        public string PictureBase64 { get; set; }
        /// <summary>
        /// the picture decoded from PictureBase64, null when it is empty
        /// </summary>
        public BitmapImage PictureImage
        {
            get
            {
                return Converter.toBitmapImage(PictureBase64);
            }
        }
        #endregion
    }
}
