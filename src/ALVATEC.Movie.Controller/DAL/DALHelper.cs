using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

using Community.CsharpSqlite.SQLiteClient;

using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Controller.DAL
{
    /// <summary>
    /// class that's offer the connection and the settings to every DAL
    /// </summary>
    public class DALHelper
    {
        #region Parameter Properties
        /// <summary>
        /// The one parameter name the genre queries share. Each query passed to selectInValues must
        /// use it.
        /// </summary>
        protected static readonly string PARAM_GENRE_ID = "@paramGenreId";
        #endregion
        #region Constructor
        protected DALHelper()
        {
        }
        public DALHelper(IConnection connection)
        {
            Connection = connection;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Null after the parameterless constructor. Every query method reads ConnectionString from
        /// it.
        /// </summary>
        protected IConnection Connection { get; private set; }

        /// <summary>
        /// the application settings, where the favorited and watched ids are kept
        /// </summary>
        public static IsolatedStorageSettings Setting
        {
            get
            {
                // ApplicationSettings is one store for the whole application, so every DAL and
                // every instance shares it.
                return IsolatedStorageSettings.ApplicationSettings;
            }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// select the ids of a genre, each between quote and comma-separated,
        /// the form of the IN clause of the DALs
        /// </summary>
        /// <param name="query">query with the parameter PARAM_GENRE_ID</param>
        /// <param name="genreId"></param>
        /// <param name="quote"></param>
        /// <returns>ids in values</returns>
        protected string selectInValues(string query, string genreId, string quote)
        {
            List<string> listValue = new List<string>();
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
                        sqliteCommand.CommandText = query;
                        // Binds genreId under PARAM_GENRE_ID. A query without that parameter name
                        // gets no filter value.
                        sqliteCommand.Parameters.Add(PARAM_GENRE_ID, genreId);
                        using (SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
                        {
                            while (sqliteDataReader.Read())
                            {
                                // Reads column 0, so the query's first column must be the id.
                                // Example: quote ' with rows 7 and 9 gives '7','9'.
                                listValue.Add(quote + sqliteDataReader[0] + quote);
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
            // Join keeps row order and any repeated values.
            return string.Join(",", listValue.ToArray());
        }
        #endregion
    }
}
