using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.DTO
{
    /// <summary>
    /// class that's transfer a playlist
    /// </summary>
    public class DTOPlaylist : IPlaylist
    {
        #region Constructor
        /// <summary>
        /// Chains to the three-argument constructor and then sets Id. Used alone, that constructor
        /// leaves Id at 0, as DALPlaylist.select(string) relies on.
        /// </summary>
        public DTOPlaylist(int id, string name, int pictureId, string genreId)
            : this(name, pictureId, genreId)
        {
            Id = id;
        }
        public DTOPlaylist(string name, int pictureId, string genreId)
        {
            Name = name;
            PictureId = pictureId;
            GenreId = genreId;
        }
        #endregion
        #region Public Properties
        public int Id { get; set; }
        public string Name { get; set; }
        public int PictureId { get; set; }
        public string GenreId { get; set; }
        #endregion
    }
}
