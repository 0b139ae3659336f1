using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.Class
{
    /// <summary>
    /// the connection to the catalog, e.g. "Version=3,uri=file:movie_russian.sqlite"
    /// </summary>
    public class ClassConnection : IConnection
    {
        #region Constructor
        /// <summary>
        /// The string is stored as given. Every DAL opens a new SqliteConnection with it on each
        /// query.
        /// </summary>
        public ClassConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// The private setter fixes the string after construction.
        /// </summary>
        public string ConnectionString { get; private set; }
        #endregion
    }
}
