using System.Collections.Generic;

using ALVATEC.Movie.Model.Interface;

using ALVATEC.Movie.Controller.DAL;

namespace ALVATEC.Movie.Controller.BLL
{
    /// <summary>
    /// class that's offer to every BLL the DALs on its connection
    /// and the caches kept for the application's run
    /// </summary>
    public class BLLHelper
    {
        #region Private Properties
        /// <summary>
        /// Static, so both caches are shared by every BLL instance, whatever its connection, for
        /// the whole run. Nothing in this class fills or clears them.
        /// </summary>
        private static readonly Dictionary<string, string> _cacheGenrePlaylistInValues = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> _cacheGenreVideoInValues = new Dictionary<string, string>();
        #endregion
        #region Constructor
        /// <summary>
        /// Leaves every DAL property null, so none of them may be used after this constructor.
        /// </summary>
        protected BLLHelper()
        {
        }
        /// <summary>
        /// Each BLL gets its own DAL objects, all on the one connection. DALFavorited and
        /// DALWatched are reached through their statics instead.
        /// </summary>
        public BLLHelper(IConnection connection)
        {
            AccessVideo = new DALVideo(connection);
            AccessPlaylist = new DALPlaylist(connection);
            AccessChannel = new DALChannel(connection);
            AccessGenrePlaylist = new DALGenrePlaylist(connection);
            AccessGenreVideo = new DALGenreVideo(connection);
        }
        #endregion
        #region Protected Properties
        protected DALVideo AccessVideo { get; private set; }
        protected DALPlaylist AccessPlaylist { get; private set; }
        protected DALChannel AccessChannel { get; private set; }
        protected DALGenrePlaylist AccessGenrePlaylist { get; private set; }
        protected DALGenreVideo AccessGenreVideo { get; private set; }

        /// <summary>
        /// genre id with its playlist ids, in the form of DALGenrePlaylist.selectForValues
        /// </summary>
        protected Dictionary<string, string> CacheGenrePlaylistInValues
        {
            get
            {
                return _cacheGenrePlaylistInValues;
            }
        }
        /// <summary>
        /// genre id with its video ids, in the form of DALGenreVideo.selectForValues
        /// </summary>
        protected Dictionary<string, string> CacheGenreVideoInValues
        {
            get
            {
                return _cacheGenreVideoInValues;
            }
        }
        /// <summary>
        /// the watched video ids, the store of DALWatched
        /// </summary>
        protected Dictionary<string, byte> CacheSettingWatched
        {
            get
            {
                // Reads DALWatched.DictionaryVideoId on every access. It is not kept in a field of
                // this class.
                return DALWatched.DictionaryVideoId;
            }
        }
        #endregion
    }
}
