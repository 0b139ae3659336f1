using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Controller.DAL
{
    /// <summary>
    /// class that's offer DAL for genre_video table,
    /// the videos of a channel's or a playlist's genre
    /// </summary>
    public class DALGenreVideo : DALHelper
    {
        #region Database Properties
        public static readonly string TABLE = "genre_video";
        #endregion
        #region Column Properties
        public static readonly string COLUMN_GENRE_ID = "genre_id";
        public static readonly string COLUMN_VIDEO_ID = "video_id";
        #endregion
        #region Query Properties
        /// <summary>
        /// The genre id is bound as a parameter and is not spliced into the text.
        /// </summary>
        protected static readonly string QUERY_SELECT_BY_GENRE_ID = "SELECT `video_id` FROM `genre_video` WHERE `genre_id` = " + PARAM_GENRE_ID;
        #endregion
        #region Constructor
        protected DALGenreVideo() : base() { }
        public DALGenreVideo(IConnection connection) : base(connection) { }
        #endregion
        #region Public Methods
        /// <summary>
        /// select the video ids of a genre
        /// </summary>
        /// <param name="genreId"></param>
        /// <returns>ids quoted and comma-separated, e.g. 'a','b'</returns>
        public string selectForValues(string genreId)
        {
            // Single quotes, because video ids are text: rows a and b give 'a','b'. That is the
            // same form DALFavorited.ListVideoIdInValues builds.
            return selectInValues(QUERY_SELECT_BY_GENRE_ID, genreId, "'");
        }
        #endregion
    }
}
