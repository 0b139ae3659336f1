using System;
using System.IO;

using ALVATEC.Movie.Controller.DAL;
using ALVATEC.Movie.Model.Class;
using ALVATEC.Movie.Model.Interface;

// the favorites, the watched ids and the genre caches are static, as on the phone
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ALVATEC.Movie.Tests
{
    /// <summary>
    /// Each test starts with no favorite and no watched video, on a catalog
    /// made from movie_russian.sql with the rows it puts in.
    /// </summary>
    public abstract class CatalogTest
    {
        protected const string PICTURE_BASE64 = "iVBORw0KGgo=";

        /// <summary>
        /// The favorite and watched dictionaries are static, so every test clears them first. The
        /// genre caches are not cleared, so each test uses its own genre names.
        /// </summary>
        protected CatalogTest()
        {
            DALFavorited.DictionaryVideoId.Clear();
            DALWatched.DictionaryVideoId.Clear();
        }

        protected static IConnection open(string rows)
        {
            // Each call makes a new file, so every test reads its own catalog.
            string path = Path.Combine(Path.GetTempPath(), "alvatec-" + Guid.NewGuid().ToString("N") + ".sqlite");
            using (var connection = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText("movie_russian.sql") + rows;
                command.ExecuteNonQuery();
            }
            // Releases the pooled handle of the setup connection before ClassConnection opens the
            // same file.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // The connection string is in the "Version=3,uri=file:PATH" form that SqliteConnection
            // parses.
            return new ClassConnection("Version=3,uri=file:" + path);
        }

        /// <summary>
        /// video(id, name, duration, view, is_mobile_view, picture_id) rows, with picture 1
        /// </summary>
        protected static string videos(params string[] rows)
        {
            return "INSERT INTO picture VALUES (1, '" + PICTURE_BASE64 + "');" +
                "INSERT INTO video (id, name, duration, view, is_mobile_view, picture_id) VALUES " + string.Join(",", rows) + ";";
        }
    }
}
