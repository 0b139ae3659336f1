using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Controller.DAL
{
    /// <summary>
    /// class that's offer DAL for genre_playlist table,
    /// the playlists of a channel's genre
    /// </summary>
    public class DALGenrePlaylist : DALHelper
    {
        #region Database Properties
        public static readonly string TABLE = "genre_playlist";
        #endregion
        #region Column Properties
        public static readonly string COLUMN_GENRE_ID = "genre_id";
        public static readonly string COLUMN_PLAYLIST_ID = "playlist_id";
        #endregion
        #region Query Properties
        /// <summary>
        /// The genre id is bound as a parameter and is not spliced into the text.
        /// </summary>
        protected static readonly string QUERY_SELECT_BY_GENRE_ID = "SELECT `playlist_id` FROM `genre_playlist` WHERE `genre_id` = " + PARAM_GENRE_ID;
        #endregion
        #region Constructor
        protected DALGenrePlaylist() : base() { }
        public DALGenrePlaylist(IConnection connection) : base(connection) { }
        #endregion
        #region Public Methods
        /// <summary>
        /// select the playlist ids of a genre
        /// </summary>
        /// <param name="genreId"></param>
        /// <returns>ids comma-separated, e.g. 1,2</returns>
        public string selectForValues(string genreId)
        {
            // No quote, because playlist ids are numbers: rows 1 and 2 give 1,2. With no rows the
            // result holds no ids.
            return selectInValues(QUERY_SELECT_BY_GENRE_ID, genreId, string.Empty);
        }
        #endregion
    }
}
