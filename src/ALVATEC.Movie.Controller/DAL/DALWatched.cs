/*
 * Keeps the set of watched video ids in a dictionary shared through DALHelper.Setting under the
 * key "watched". DictionaryVideoId loads it once into a static field, so every instance and caller
 * works on one dictionary. Its keys are video ids and its byte values are placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Community.CsharpSqlite.SQLiteClient;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Controller.DAL
{
    /// <summary>
    /// class that's offer DAL for watched table
    /// </summary>
    public class DALWatched : DALHelper
    {
        public static readonly string TABLE = "watched";

        public static readonly string COLUMN_VIDEO_ID = "video_id";

        protected static readonly string QUERY_SELECT = "SELECT `video_id` FROM `watched`";
        protected static readonly string QUERY_INSERT = "INSERT INTO `watched` (`video_id`) VALUES (@paramVideoId)";

        public static readonly string KEY_STORAGE_SETTING = "watched";

        /// <summary>
        /// Being static, this field serves the whole process after its first access.
        /// </summary>
        private static Dictionary<string, byte> _dictionaryWatched;

        protected DALWatched() : base()
        {
        }
        public DALWatched(IConnection connection) : base(connection)
        {
        }

        public static Dictionary<string, byte> DictionaryVideoId
        {
            get
            {
                if (_dictionaryWatched == null)
                {
                    if (!DALHelper.Setting.Contains(KEY_STORAGE_SETTING))
                    {
                        // When no entry exists, the new empty dictionary is stored in Setting
                        // itself, so later additions change the same object the setting holds.
                        _dictionaryWatched = new Dictionary<string, byte>();
                        DALHelper.Setting[KEY_STORAGE_SETTING] = _dictionaryWatched;
                    }
                    else
                    {
                        // The cast expects the stored value to be a Dictionary<string, byte>; any
                        // other type throws InvalidCastException.
                        _dictionaryWatched = (Dictionary<string, byte>)DALHelper.Setting[KEY_STORAGE_SETTING];
                    }
                }
                
                return _dictionaryWatched;
            }
        }
    }
}
