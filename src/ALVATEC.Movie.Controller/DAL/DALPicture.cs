/*
 * Reads pictures stored as Base64 text in the picture table of a SQLite database, returning them
 * either as DTOPicture objects or decoded into BitmapImage instances keyed by id. Each method
 * opens its own SqliteConnection from the shared Connection string and runs one query. In a
 * finally block it then closes the connection and clears Community.CsharpSqlite's
 * FileStream.HandleTracker, so no connection outlives a call. Multi-picture reads splice a
 * caller-built id list into the IN clause as text, while the single-picture read binds its id as a
 * parameter. Exceptions are rethrown after the finally block has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Media.Imaging;

using System.Data;
using Community.CsharpSqlite.SQLiteClient;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;
using System.IO;

namespace ALVATEC.Movie.Controller.DAL
{
    public class DALPicture : DALHelper
    {
        public static readonly string TABLE = "picture";

        public static readonly string COLUMN_ID = "id";
        public static readonly string COLUMN_BASE64 = "base64";

        /// <summary>
        /// This placeholder is substituted as text rather than bound, because the IN list has a
        /// variable length.
        /// </summary>
        protected static readonly string PARAM_LIST_PICTURE_ID = "@paramListId";
        protected static readonly string PARAM_PICTURE_ID = "@paramPictureId";

        /// <summary>
        /// The caller's string must already be valid SQL list syntax: "3,7,9" turns the clause into
        /// IN(3,7,9).
        /// </summary>
        protected static readonly string QUERY_SELECT_BY_LIST_ID = "SELECT `id`, `base64` FROM `picture` WHERE `id` IN(" + PARAM_LIST_PICTURE_ID + ")";
        protected static readonly string QUERY_SELECT_BY_ID = "SELECT `base64` FROM `picture` WHERE `id` = " + PARAM_PICTURE_ID;

        protected DALPicture() : base()
        {
        }
        public DALPicture(IConnection connection ) : base(connection)
        {
        }

        /// <summary>
        /// Select the picture(s) from the identifier(s),
        /// pictureId is in string format for to be able
        /// to handle the multiple picture feature
        /// </summary>
        /// <param name="listIdInString"></param>
        /// <returns>List<IPicture></returns>
        public List<IPicture> select(string listIdInString)
        {
            List<IPicture> result = new List<IPicture>();

            using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    // The connection was just created, so this check only guards the call to Open.
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    using (SqliteCommand sqliteCommand = connection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_BY_LIST_ID.Replace(PARAM_LIST_PICTURE_ID, listIdInString);

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            // The ordinals are resolved once before the loop, so each row is read
                            // by index instead of by name lookup.
                            int idOrdinal = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int base64Ordinal = sqliteDataReader.GetOrdinal(COLUMN_BASE64);

                            while (sqliteDataReader.Read())
                            {
                                // The id passes through Convert.ToInt32 and the Base64 text
                                // through ToString, so the DTO gets an int and a string whatever
                                // types the reader reports.
                                result.Add(new DTOPicture(Convert.ToInt32(sqliteDataReader[idOrdinal]), sqliteDataReader[base64Ordinal].ToString()));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Close and the HandleTracker clearing share this branch, so both are skipped
                    // when the connection never opened.
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();

                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Select one image encoded in Base64
        /// </summary>
        /// <param name="pictureId"></param>
        /// <returns>IPicture</returns>
        public IPicture select(int pictureId)
        {
            IPicture picture = null;

            using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    using (SqliteCommand sqliteCommand = connection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_BY_ID;
                        // Unlike the list queries, this single id is bound as a parameter.
                        sqliteCommand.Parameters.Add(PARAM_PICTURE_ID, pictureId);

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            // Only the first row is read; when no row matches, picture stays null
                            // and null is returned.
                            if (sqliteDataReader.Read())
                            {
                                picture = new DTOPicture
                                {
                                    Id = pictureId,
                                    Base64 = sqliteDataReader[COLUMN_BASE64].ToString()
                                };
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();

                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }

            return picture;
        }

        public Dictionary<int, BitmapImage> selectBitmap(string listPictureId)
        {
            Dictionary<int, BitmapImage> dictionaryPictureId = new Dictionary<int,BitmapImage>();

            using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
            {
                try
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    using (SqliteCommand sqliteCommand = connection.CreateCommand())
                    {
                        sqliteCommand.CommandText = QUERY_SELECT_BY_LIST_ID.Replace(PARAM_LIST_PICTURE_ID, listPictureId);

                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            int idOrdinal = sqliteDataReader.GetOrdinal(COLUMN_ID);
                            int base64Ordinal = sqliteDataReader.GetOrdinal(COLUMN_BASE64);

                            while (sqliteDataReader.Read())
                            {
                                // Each row's text is decoded with Convert.FromBase64String, which
                                // throws FormatException on invalid Base64. That aborts the whole
                                // call, and the dictionary built so far is discarded.
                                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(sqliteDataReader[base64Ordinal].ToString())))
                                {
                                    BitmapImage bitmapImage = new BitmapImage();
                                    bitmapImage.SetSource(memoryStream);

                                    // A repeated id in the result would make Dictionary.Add throw
                                    // ArgumentException.
                                    dictionaryPictureId.Add(Convert.ToInt32(sqliteDataReader[idOrdinal]), bitmapImage);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();

                        Community.CsharpSqlite.FileStream.HandleTracker.Clear();
                    }
                }
            }

            return dictionaryPictureId;
        }
    }
}
