/*
 * Reads video rows from a SQLite database through Community.CsharpSqlite and maps them to DTO or
 * Data objects. Each public method opens its own SqliteConnection from Connection.ConnectionString
 * and runs one SELECT. It looks up column ordinals once, builds one object per row, and closes the
 * connection in a finally block. The Data-returning methods also join the picture table to get a
 * base64 image, and they mark each video favorited or watched by looking up its id in
 * DALFavorited.DictionaryVideoId and DALWatched.DictionaryVideoId. Single-id and name queries bind
 * parameters, while the id-list methods place the caller's text directly inside an IN clause.
 */
using Community.CsharpSqlite.SQLiteClient;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ALVATEC.Movie.Controller.DAL
{
    public class DALVideo : DALHelper
    {
        #region Database Properties
        public static readonly string TABLE = "video";
        #endregion
        #region Column Properties
        /// <summary>
        /// These names double as result column names for GetOrdinal and the reader indexer, so each
        /// must match what the queries return. Renaming one here without changing the query text
        /// makes the lookup fail at run time.
        /// </summary>
        public static readonly string COLUMN_ID = "id";
        public static readonly string COLUMN_NAME = "name";
        public static readonly string COLUMN_ACTOR = "actor";
        public static readonly string COLUMN_DESCRIBE = "describe";
        public static readonly string COLUMN_DURATION = "duration";
        public static readonly string COLUMN_VIEW = "view";
        public static readonly string COLUMN_IS_MOBILE_VIEW = "is_mobile_view";
        public static readonly string COLUMN_PICTURE_ID = "picture_id";
        #endregion
        #region Private Properties
        #region Parameter Properties
        /// <summary>
        /// Each parameter name must match the placeholder written into the query text. PARAM_ID is
        /// also spliced by name into the selectDataWithDetail query before it is bound.
        /// </summary>
        protected static readonly string PARAM_ID = "@paramVideoId";
        protected static readonly string PARAM_LIST_GENRE_ID = "@paramListId";
        protected static readonly string PARAM_NAME = "@paramName";
        #endregion
        #region Query Properties
        /// <summary>
        /// select resolves every column by name, so the order of columns in this list does not
        /// affect the mapping.
        /// </summary>
        protected static readonly string QUERY_SELECT = "SELECT `id`, `name`, `actor`, `describe`, `duration`, `view`, `is_mobile_view`, `picture_id` FROM `video`";
        protected static readonly string QUERY_SELECT_ONLY_DETAIL = "SELECT `actor`, `describe` FROM `video` WHERE `id` = @paramVideoId";
        /// <summary>
        /// The LIKE pattern is bound exactly as given, so the caller supplies any wildcards. Rows
        /// come back sorted by name.
        /// </summary>
        protected static readonly string QUERY_SELECT_BY_NAME = "SELECT `id`, `name`, `duration`, `view`, `is_mobile_view`, `picture_id` FROM `video` WHERE `name` LIKE @paramName ORDER BY `name`";
        /// <summary>
        /// id is not selected, because selectWithDetail copies it from its own argument.
        /// </summary>
        protected static readonly string QUERY_SELECT_BY_ID = "SELECT `name`, `actor`, `describe`, `duration`, `view`, `is_mobile_view`, `picture_id` FROM `video` WHERE `id` = @paramVideoId";
        /// <summary>
        /// Returns only id and name for every row, which selectCacheName turns into a lookup table.
        /// </summary>
        protected static readonly string QUERY_SELECT_CACHE_NAME = "SELECT `id`, `name` FROM `video`";
        #endregion
        #endregion
        #region Constructor
        protected DALVideo() : base() { }
        public DALVideo(IConnection connection) : base(connection) { }
        #endregion
        #region Public Methods
        /// <summary>
        /// Loads every video with actor and description, one DTOVideoDetail per row. Rows arrive in
        /// whatever order the database returns them, since the query has no ORDER BY.
        /// </summary>
        public List<IVideoDetail> select()
        {
            List<IVideoDetail> listData = new List<IVideoDetail>();
            // A fresh connection per call means no connection state is shared between methods, and
            // the using block disposes it on every exit path.
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    // A newly constructed connection starts closed, so this opens it.
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT;
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            // Ordinals are resolved once before the loop, so each row is read by
                            // index instead of by name.
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalActor = sqliteDataReader.GetOrdinal(COLUMN_ACTOR);
                            int ordinalDescribe = sqliteDataReader.GetOrdinal(COLUMN_DESCRIBE);
                            int ordinalDuration = sqliteDataReader.GetOrdinal(COLUMN_DURATION);
                            int ordinalView = sqliteDataReader.GetOrdinal(COLUMN_VIEW);
                            int ordinalIsMobileView = sqliteDataReader.GetOrdinal(COLUMN_IS_MOBILE_VIEW);
                            int ordinalPictureId = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_ID);
                            while (sqliteDataReader.Read())
                            {
                                // The values passed are, in order: id, name, duration, view count,
                                // mobile flag, picture id, actor and describe. The mobile flag is
                                // true only when is_mobile_view equals
                                // DTOVideo.VIEWABLE_AT_MOBILE. A NULL in view, is_mobile_view or
                                // picture_id makes Convert.ToInt32 throw and ends the whole read.
                                listData.Add(new DTOVideoDetail(sqliteDataReader[ordinalId].ToString(), sqliteDataReader[ordinalName].ToString(), sqliteDataReader[ordinalDuration].ToString(), Convert.ToInt32(sqliteDataReader[ordinalView]), Convert.ToInt32(sqliteDataReader[ordinalIsMobileView]) == DTOVideo.VIEWABLE_AT_MOBILE, Convert.ToInt32(sqliteDataReader[ordinalPictureId]), sqliteDataReader[ordinalActor].ToString(), sqliteDataReader[ordinalDescribe].ToString()));
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The exception propagates to the caller, and the finally block below still
                    // runs first.
                    throw exception;
                }
                finally
                {
                    // Only a connection that actually opened gets closed, so if Open threw, both
                    // steps are skipped. The HandleTracker.Clear call follows the close in every
                    // method of this class.
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            // A table with no rows yields an empty list, not null.
            return listData;
        }
        /// <summary>
        /// Fills Actor and Describe on an object the caller already holds, looked up by its Id.
        /// When no row matches, the object is left as it was. videoDetail must not be null, since
        /// its Id is read to bind the parameter.
        /// </summary>
        public void setDetail(IVideoDetail videoDetail)
        {
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_ONLY_DETAIL;
                        // The id is bound through PARAM_ID, so its text is not placed into the SQL
                        // string.
                        sqliteCommand.Parameters.Add(PARAM_ID, videoDetail.Id);
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            // Only the first row is read; any further rows are ignored.
                            if (sqliteDataReader.Read())
                            {
                                videoDetail.Actor = sqliteDataReader[COLUMN_ACTOR].ToString();
                                videoDetail.Describe = sqliteDataReader[COLUMN_DESCRIBE].ToString();
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the listed videos as DTOVideo objects without actor or description.
        /// </summary>
        public List<IVideo> select(string listVideoId)
        {
            List<IVideo> listVideo = new List<IVideo>();
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        // listVideoId becomes the literal contents of the IN list, so it must
                        // already be valid SQL list text. For example, "3,7,12" yields WHERE `id`
                        // IN (3,7,12). An id listed twice still returns its video once, and rows
                        // come back in database order, not list order.
                        string queryStatement = "SELECT `id`, `name`, `duration`, `view`, `is_mobile_view`, `picture_id` FROM `video` " +
                                                                "WHERE `id` IN (" + listVideoId + ")";
                        sqliteCommand.CommandText = queryStatement;

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalDuration = sqliteDataReader.GetOrdinal(COLUMN_DURATION);
                            int ordinalView = sqliteDataReader.GetOrdinal(COLUMN_VIEW);
                            int ordinalIsMobileView = sqliteDataReader.GetOrdinal(COLUMN_IS_MOBILE_VIEW);
                            int ordinalPictureId = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_ID);
                            while (sqliteDataReader.Read())
                            {
                                // Same mapping as select() without actor and describe, and it
                                // carries the same non-NULL need for the three integer columns.
                                listVideo.Add(new DTOVideo(sqliteDataReader[ordinalId].ToString(), sqliteDataReader[ordinalName].ToString(), sqliteDataReader[ordinalDuration].ToString(), Convert.ToInt32(sqliteDataReader[ordinalView]), Convert.ToInt32(sqliteDataReader[ordinalIsMobileView]) == DTOVideo.VIEWABLE_AT_MOBILE, Convert.ToInt32(sqliteDataReader[ordinalPictureId])));
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            return listVideo;
        }
        /// <summary>
        /// Returns name-matched videos sorted by name. patternName reaches LIKE unchanged, so
        /// "Star%" finds names starting with Star, and a pattern with no wildcard matches only
        /// whole names.
        /// </summary>
        public List<IVideo> selectLikeName(string patternName)
        {
            List<IVideo> listData = new List<IVideo>();
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_BY_NAME;
                        sqliteCommand.Parameters.Add(PARAM_NAME, patternName);
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalDuration = sqliteDataReader.GetOrdinal(COLUMN_DURATION);
                            int ordinalView = sqliteDataReader.GetOrdinal(COLUMN_VIEW);
                            int ordinalIsMobileView = sqliteDataReader.GetOrdinal(COLUMN_IS_MOBILE_VIEW);
                            int ordinalPictureId = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_ID);
                            while (sqliteDataReader.Read())
                            {
                                listData.Add(new DTOVideo(sqliteDataReader[ordinalId].ToString(), sqliteDataReader[ordinalName].ToString(), sqliteDataReader[ordinalDuration].ToString(), Convert.ToInt32(sqliteDataReader[ordinalView]), Convert.ToInt32(sqliteDataReader[ordinalIsMobileView]) == DTOVideo.VIEWABLE_AT_MOBILE, Convert.ToInt32(sqliteDataReader[ordinalPictureId])));
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            return listData;
        }
        /// <summary>
        /// Returns null when no video has videoId. Otherwise it returns a DTOVideoDetail whose Id
        /// is the argument string itself, not a value read back from the row.
        /// </summary>
        public IVideoDetail selectWithDetail(string videoId)
        {
            IVideoDetail videoDetail = null;
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_BY_ID;
                        sqliteCommand.Parameters.Add(PARAM_ID, videoId);
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            if (sqliteDataReader.Read())
                            {
                                videoDetail = new DTOVideoDetail()
                                {
                                    Id = videoId,
                                    Name = sqliteDataReader[COLUMN_NAME].ToString(),
                                    Actor = sqliteDataReader[COLUMN_ACTOR].ToString(),
                                    Describe = sqliteDataReader[COLUMN_DESCRIBE].ToString(),
                                    Duration = sqliteDataReader[COLUMN_DURATION].ToString(),
                                    View = Convert.ToInt32(sqliteDataReader[COLUMN_VIEW]),
                                    IsMobileView = (Convert.ToInt32(sqliteDataReader[COLUMN_IS_MOBILE_VIEW]) == DTOVideo.VIEWABLE_AT_MOBILE),
                                    PictureId = Convert.ToInt32(sqliteDataReader[COLUMN_PICTURE_ID])
                                };
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            // Still null when the query matched nothing, so callers must check the result before
            // using it.
            return videoDetail;
        }
        /// <summary>
        /// Builds DataVideo items for an id list, adding the picture's base64 text plus favorited
        /// and watched flags. listVideoId follows the same IN-list rule as select(string).
        /// </summary>
        public List<DataVideo> selectData(string listVideoId)
        {
            List<DataVideo> listVideo = new List<DataVideo>();
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        // The LEFT JOIN keeps videos whose picture_id matches no picture row.
                        // `video`.`id` is qualified because both tables have an id column, yet the
                        // mapping below still asks the reader for it as "id".
                        string queryStatement = "SELECT `video`.`id`, `name`, `duration`, `view`, `is_mobile_view`, `picture_id`, `base64` FROM `video` " +
                                                                "LEFT JOIN `picture` " +
                                                                "ON `video`.`picture_id` = `picture`.`id` " +
                                                                "WHERE `video`.`id` IN (" + listVideoId + ")";
                        sqliteCommand.CommandText = queryStatement;

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalDuration = sqliteDataReader.GetOrdinal(COLUMN_DURATION);
                            int ordinalView = sqliteDataReader.GetOrdinal(COLUMN_VIEW);
                            int ordinalIsMobileView = sqliteDataReader.GetOrdinal(COLUMN_IS_MOBILE_VIEW);
                            int ordinalPictureId = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_ID);
                            // base64 comes from the picture table, so its column name is taken
                            // from DALPicture.
                            int ordinalPictureBase64 = sqliteDataReader.GetOrdinal(DALPicture.COLUMN_BASE64);
                            // Both dictionaries are fetched once per call rather than once per
                            // row. Each flag is true when the row's id string is a key in the
                            // matching dictionary.
                            var watchedVideo = DALWatched.DictionaryVideoId;
                            var favoritedVideo = DALFavorited.DictionaryVideoId;
                            while (sqliteDataReader.Read())
                            {
                                // The id is read once as a string and reused for Id and both
                                // lookups, so the dictionary keys must use the same string form as
                                // the id column's ToString.
                                var videoId = sqliteDataReader[ordinalId].ToString();
                                listVideo.Add(new DataVideo()
                                {
                                    Id = videoId,
                                    Name = sqliteDataReader[ordinalName].ToString(),
                                    Duration = sqliteDataReader[ordinalDuration].ToString(),
                                    View = Convert.ToInt32(sqliteDataReader[ordinalView]),
                                    IsMobileView = (Convert.ToInt32(sqliteDataReader[ordinalIsMobileView]) == DTOVideo.VIEWABLE_AT_MOBILE),
                                    PictureId = Convert.ToInt32(sqliteDataReader[ordinalPictureId]),
                                    PictureBase64 = (sqliteDataReader[ordinalPictureBase64] == null? string.Empty : sqliteDataReader[ordinalPictureBase64].ToString()),
                                    IsFavorited = favoritedVideo.ContainsKey(videoId),
                                    IsWatched = watchedVideo.ContainsKey(videoId)
                                });
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }

                }
            }
            return listVideo;
        }
        /// <summary>
        /// Single-video form of selectData that also carries actor and description. It returns null
        /// when no row matches.
        /// </summary>
        public DataVideoDetail selectDataWithDetail(string videoId)
        {
            DataVideoDetail dataVideoDetail = null;
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        // Unlike the IN-list methods, the id here is bound. PARAM_ID is written
                        // into the text as the placeholder name and given its value on the next
                        // line.
                        string queryStatement = "SELECT `video`.`id`, `name`, `actor`, `describe`, `duration`, `view`, `is_mobile_view`, `picture_id`, `base64` FROM `video` " +
                                                                "LEFT JOIN `picture` " +
                                                                "ON `video`.`picture_id` = `picture`.`id` " +
                                                                "WHERE `video`.`id` = " + PARAM_ID;
                        sqliteCommand.CommandText = queryStatement;
                        sqliteCommand.Parameters.Add(PARAM_ID, videoId);

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            if (sqliteDataReader.Read())
                            {
                                // With only one row to map, the favorited and watched dictionaries
                                // are read directly instead of being held in locals.
                                dataVideoDetail = new DataVideoDetail()
                                {
                                    Id = videoId,
                                    Name = sqliteDataReader[COLUMN_NAME].ToString(),
                                    Actor = sqliteDataReader[COLUMN_ACTOR].ToString(),
                                    Describe = sqliteDataReader[COLUMN_DESCRIBE].ToString(),
                                    Duration = sqliteDataReader[COLUMN_DURATION].ToString(),
                                    View = Convert.ToInt32(sqliteDataReader[COLUMN_VIEW]),
                                    IsMobileView = (Convert.ToInt32(sqliteDataReader[COLUMN_IS_MOBILE_VIEW]) == DTOVideo.VIEWABLE_AT_MOBILE),
                                    PictureId = Convert.ToInt32(sqliteDataReader[COLUMN_PICTURE_ID]),
                                    PictureBase64 = (sqliteDataReader[DALPicture.COLUMN_BASE64] == null ? string.Empty : sqliteDataReader[DALPicture.COLUMN_BASE64].ToString()),
                                    IsFavorited = DALFavorited.DictionaryVideoId.ContainsKey(videoId),
                                    IsWatched = DALWatched.DictionaryVideoId.ContainsKey(videoId)
                                };
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            return dataVideoDetail;
        }
        /// <summary>
        /// The Obsolete attribute makes the compiler warn at every call site, but the method still
        /// runs normally.
        /// </summary>
        [System.Obsolete("Not avaiable query to international character")]
        public List<DataVideo> selectDataLikeName(string patternName)
        {
            List<DataVideo> listVideo = new List<DataVideo>();
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        string queryStatement = "SELECT `video`.`id`, `name`, `duration`, `view`, `is_mobile_view`, `picture_id`, `base64` FROM `video` " +
                                                                "LEFT JOIN `picture` " +
                                                                "ON `video`.`picture_id` = `picture`.`id` " +
                                                                "WHERE `name` LIKE @paramName";
                        sqliteCommand.CommandText = queryStatement;
                        // The pattern is wrapped in % on both sides, so "war" becomes "%war%" and
                        // matches any name containing war. A % or _ inside patternName still acts
                        // as a wildcard. No ORDER BY is applied.
                        sqliteCommand.Parameters.Add(PARAM_NAME, "%" + patternName + "%");
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalDuration = sqliteDataReader.GetOrdinal(COLUMN_DURATION);
                            int ordinalView = sqliteDataReader.GetOrdinal(COLUMN_VIEW);
                            int ordinalIsMobileView = sqliteDataReader.GetOrdinal(COLUMN_IS_MOBILE_VIEW);
                            int ordinalPictureId = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_ID);
                            int ordinalPictureBase64 = sqliteDataReader.GetOrdinal(DALPicture.COLUMN_BASE64);
                            var watchedVideo = DALWatched.DictionaryVideoId;
                            var favoritedVideo = DALFavorited.DictionaryVideoId;
                            while (sqliteDataReader.Read())
                            {
                                var videoId = sqliteDataReader[ordinalId].ToString();
                                listVideo.Add(new DataVideo()
                                {
                                    Id = videoId,
                                    Name = sqliteDataReader[ordinalName].ToString(),
                                    Duration = sqliteDataReader[ordinalDuration].ToString(),
                                    View = Convert.ToInt32(sqliteDataReader[ordinalView]),
                                    IsMobileView = (Convert.ToInt32(sqliteDataReader[ordinalIsMobileView]) == DTOVideo.VIEWABLE_AT_MOBILE),
                                    PictureId = Convert.ToInt32(sqliteDataReader[ordinalPictureId]),
                                    PictureBase64 = (sqliteDataReader[ordinalPictureBase64] == null ? string.Empty : sqliteDataReader[ordinalPictureBase64].ToString()),
                                    IsFavorited = favoritedVideo.ContainsKey(videoId),
                                    IsWatched = watchedVideo.ContainsKey(videoId)
                                });
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            return listVideo;
        }
        /// <summary>
        /// Same query and row mapping as selectData, but the result is an ObservableCollection.
        /// Every item is added before the collection is returned, so no listener exists to observe
        /// those adds.
        /// </summary>
        public ObservableCollection<DataVideo> selectObservableData(string listVideoId)
        {
            ObservableCollection<DataVideo> listVideo = new ObservableCollection<DataVideo>();
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        string queryStatement = "SELECT `video`.`id`, `name`, `duration`, `view`, `is_mobile_view`, `picture_id`, `base64` FROM `video` " +
                                                                "LEFT JOIN `picture` " +
                                                                "ON `video`.`picture_id` = `picture`.`id` " +
                                                                "WHERE `video`.`id` IN (" + listVideoId + ")";
                        sqliteCommand.CommandText = queryStatement;

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalDuration = sqliteDataReader.GetOrdinal(COLUMN_DURATION);
                            int ordinalView = sqliteDataReader.GetOrdinal(COLUMN_VIEW);
                            int ordinalIsMobileView = sqliteDataReader.GetOrdinal(COLUMN_IS_MOBILE_VIEW);
                            int ordinalPictureId = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_ID);
                            int ordinalPictureBase64 = sqliteDataReader.GetOrdinal(DALPicture.COLUMN_BASE64);
                            // These flags come from the same two dictionaries as in selectData, so
                            // both methods mark a given video the same way.
                            var watchedVideo = DALWatched.DictionaryVideoId;
                            var favoritedVideo = DALFavorited.DictionaryVideoId;
                            while (sqliteDataReader.Read())
                            {
                                var videoId = sqliteDataReader[ordinalId].ToString();
                                listVideo.Add(new DataVideo()
                                {
                                    Id = videoId,
                                    Name = sqliteDataReader[ordinalName].ToString(),
                                    Duration = sqliteDataReader[ordinalDuration].ToString(),
                                    View = Convert.ToInt32(sqliteDataReader[ordinalView]),
                                    IsMobileView = (Convert.ToInt32(sqliteDataReader[ordinalIsMobileView]) == DTOVideo.VIEWABLE_AT_MOBILE),
                                    PictureId = Convert.ToInt32(sqliteDataReader[ordinalPictureId]),
                                    PictureBase64 = (sqliteDataReader[ordinalPictureBase64] == null ? string.Empty : sqliteDataReader[ordinalPictureBase64].ToString()),
                                    IsFavorited = favoritedVideo.ContainsKey(videoId),
                                    IsWatched = watchedVideo.ContainsKey(videoId)
                                });
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            return listVideo;
        }
        /// <summary>
        /// Builds a dictionary from each video's id string to its name, covering every row in the
        /// table.
        /// </summary>
        public Dictionary<string, string> selectCacheName()
        {
            Dictionary<string, string> dictionaryIdName = new Dictionary<string, string>();
            using (SqliteConnection sqliteConnection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqliteConnection.Open();
                    }
                    using (SqliteCommand sqliteCommand = sqliteConnection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_CACHE_NAME;
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            while (sqliteDataReader.Read())
                            {
                                // Dictionary.Add throws on a key that is already present. Two rows
                                // whose ids give the same string therefore abort the load, and no
                                // dictionary is returned.
                                dictionaryIdName.Add(sqliteDataReader[ordinalId].ToString(), sqliteDataReader[ordinalName].ToString());
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            // An empty table yields an empty dictionary, not null.
            return dictionaryIdName;
        }
        #endregion
    }
}
