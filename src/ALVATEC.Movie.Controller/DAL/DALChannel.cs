using System;
using System.Collections.Generic;

using Community.CsharpSqlite.SQLiteClient;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Controller.DAL
{
    /// <summary>
    /// class that's offer DAL for channel table
    /// </summary>
    public class DALChannel : DALHelper
    {
        #region Database Properties
        public static readonly string TABLE = "channel";
        #endregion
        #region Column Properties
        public static readonly string COLUMN_ID = "id";
        public static readonly string COLUMN_NAME = "name";
        public static readonly string COLUMN_GENRE_ID = "genre_id";
        public static readonly string COLUMN_GENRE = "genre";
        public static readonly string COLUMN_PICTURE_NAME = "picture_name";
        #endregion
        #region Query Properties
        /// <summary>
        /// The column names here must match the COLUMN_ constants, because the reader finds each
        /// column by name with GetOrdinal.
        /// </summary>
        protected static readonly string QUERY_SELECT = "SELECT `id`, `name`, `genre_id`, `genre`, `picture_name` FROM `channel`";
        #endregion
        #region Constructor
        protected DALChannel() : base() { }
        public DALChannel(IConnection connection) : base(connection) { }
        #endregion
        #region Public Methods
        public List<DataChannel> selectData()
        {
            List<DataChannel> listChannel = new List<DataChannel>();
            // A new connection is opened and closed on each call. Nothing is held between calls.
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
                        sqliteCommand.CommandText = QUERY_SELECT;
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            // Ordinals are looked up once, before the row loop.
                            int ordinalId = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int ordinalName = sqliteDataReader.GetOrdinal(COLUMN_NAME);
                            int ordinalGenreId = sqliteDataReader.GetOrdinal(COLUMN_GENRE_ID);
                            int ordinalGenre = sqliteDataReader.GetOrdinal(COLUMN_GENRE);
                            int ordinalPictureName = sqliteDataReader.GetOrdinal(COLUMN_PICTURE_NAME);
                            while (sqliteDataReader.Read())
                            {
                                // Id goes through Convert.ToInt32, so a row whose id cannot
                                // convert aborts the whole read. The text columns go through
                                // ToString.
                                listChannel.Add(new DataChannel()
                                {
                                    Id = Convert.ToInt32(sqliteDataReader[ordinalId]),
                                    Name = sqliteDataReader[ordinalName].ToString(),
                                    GenreId = sqliteDataReader[ordinalGenreId].ToString(),
                                    Genre = sqliteDataReader[ordinalGenre].ToString(),
                                    PictureName = sqliteDataReader[ordinalPictureName].ToString()
                                });
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure reaches the caller. The finally block still closes the
                    // connection first.
                    throw exception;
                }
                finally
                {
                    if (sqliteConnection.State != System.Data.ConnectionState.Closed)
                    {
                        sqliteConnection.Close();
                        // Every Close in this layer is followed by HandleTracker.Clear. Keep the
                        // two together.
                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }
            // With no rows the list is empty, never null.
            return listChannel;
        }
        #endregion
    }
}
