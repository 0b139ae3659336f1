using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.Data
{
    /// <summary>
    /// a channel as the Movies tab shows it
    /// </summary>
    public class DataChannel : IChannel
    {
        #region Public Properties
        public int Id { get; set; }
        public string Name { get; set; }
        public string GenreId { get; set; }
        public string Genre { get; set; }
        public string PictureName { get; set; }
        #endregion
    }
}
