using System.Collections.Generic;
using System.Linq;

using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Controller.DAL
{
    /// <summary>
    /// class that's offer DAL for the favorited videos,
    /// their ids are kept in the application settings
    /// </summary>
    public class DALFavorited : DALHelper
    {
        /// <summary>
        /// Settings key under which the favourited id dictionary is stored.
        /// </summary>
        public static readonly string KEY_STORAGE_SETTING = "favorited";

        private static Dictionary<string, byte> _dictionaryFavorited;

        protected DALFavorited() : base()
        {
        }
        public DALFavorited(IConnection connection) : base(connection)
        {
        }

        public static Dictionary<string, byte> DictionaryVideoId
        {
            get
            {
                // The dictionary is fetched from the settings once per process and kept. Later
                // changes act on that same instance.
                if (_dictionaryFavorited == null)
                {
                    if (!DALHelper.Setting.Contains(KEY_STORAGE_SETTING))
                    {
                        // On first use an empty dictionary is stored, so the cast below always has
                        // a value to read.
                        DALHelper.Setting[KEY_STORAGE_SETTING] = new Dictionary<string, byte>();
                    }
                    // Throws InvalidCastException if the key holds anything other than a
                    // Dictionary<string, byte>.
                    _dictionaryFavorited = (Dictionary<string, byte>)DALHelper.Setting[KEY_STORAGE_SETTING];
                }

                return _dictionaryFavorited;
            }
        }

        /// <summary>
        /// the favorited ids quoted and comma-separated, e.g. 'a','b'
        /// </summary>
        public static string ListVideoIdInValues
        {
            get
            {
                // Only the keys are used, and the byte values are ignored. Example: keys a and b
                // give 'a','b'.
                return string.Join(",", DictionaryVideoId.Keys.Select(videoId => "'" + videoId + "'").ToArray());
            }
        }
    }
}
