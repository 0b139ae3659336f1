/*
 * Reads rows of the playlist table from a SQLite database through the Community.CsharpSqlite
 * client and maps them to playlist objects. Two overloads return IPlaylist DTOs and two return
 * DataPlaylist objects; in each pair, one reads every row and the other filters by a
 * comma-separated id string that toSafeIdList rebuilds before it is spliced into an IN clause.
 * Only the filtered DataPlaylist overload joins the picture table to fill PictureBase64. Each
 * select method opens its own connection from the inherited Connection.ConnectionString, reads all
 * rows into a new list, and in finally closes the connection and clears HandleTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Community.CsharpSqlite.SQLiteClient;

using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Data;

namespace ALVATEC.Movie.Controller.DAL
{
	/// <summary>
	/// Lớp quản lí danh sách phát do người dùng tạo ra
	/// </summary>
	public class DALPlaylist : DALHelper
	{
		public static readonly string TABLE = "playlist";
		public static readonly string COLUMN_ID = "id";
		public static readonly string COLUMN_NAME = "name";
		public static readonly string COLUMN_PICTURE_ID = "picture_id";
		public static readonly string COLUMN_GENRE_ID = "genre_id";
		protected static readonly string PARAM_LIST_GENRE_ID = "@paramListId";
		/// <summary>
		/// Selects exactly the four COLUMN_* names, so the GetOrdinal lookups in both parameterless
		/// overloads find each column.
		/// </summary>
		protected static readonly string QUERY_SELECT =
			"SELECT `id`, `name`, `picture_id`, `genre_id` FROM `playlist`";

		protected DALPlaylist() { }
		public DALPlaylist(IConnection connection) : base(connection) { }

		/// <summary>
		/// Chỉ giữ lại các id dạng số trong danh sách id ngăn cách bằng dấu phẩy
		/// </summary>
		protected static string toSafeIdList(string listId)
		{
			// Null or empty input gives an empty string, and the callers then build the text "IN
			// ()".
			if (string.IsNullOrEmpty(listId))
				return string.Empty;
			// Ids go into a new list rather than the input, so nothing from the caller's string
			// reaches the SQL unless it parses as a number.
			List<string> ids = new List<string>();
			foreach (string part in listId.Split(','))
			{
				long id;
				// Each part is trimmed of spaces, then of single and double quotes, before
				// parsing. For example, " '12', \"7\" ,abc,007" yields 12, 7 and 7, because "abc"
				// fails to parse and is dropped.
				if (long.TryParse(part.Trim().Trim('\'', '"'), out id))
					ids.Add(id.ToString());
			}
			// Order and duplicates are kept, so the example above returns "12,7,7". Writing
			// id.ToString() back means only digits and a possible minus sign appear in the result.
			return string.Join(",", ids.ToArray());
		}

		/// <summary>
		/// Lấy danh sách tất cả các playlist
		/// </summary>
		/// <returns>Danh sách chứa các DTOPlaylist</returns>
		public List<IPlaylist> select()
		{
			List<IPlaylist> result = new List<IPlaylist>();
			// A new connection per call, disposed by using, keeps the methods independent of one
			// another.
			using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
			{
				try
				{
					if (connection.State != System.Data.ConnectionState.Open)
						connection.Open();

					using (SqliteCommand command = connection.CreateCommand())
					{
						command.CommandText = QUERY_SELECT;

						using (SqliteDataReader dataReader = command.ExecuteReader())
						{
							// Ordinals are resolved by name once, before the loop, so the column
							// order in the query text does not matter.
							int indexId = dataReader.GetOrdinal(COLUMN_ID);
							int indexName = dataReader.GetOrdinal(COLUMN_NAME);
							int indexPictureId = dataReader.GetOrdinal(COLUMN_PICTURE_ID);
							int indexGenreId = dataReader.GetOrdinal(COLUMN_GENRE_ID);

							while (dataReader.Read())
							{
								// Id and picture_id go through Convert.ToInt32, while genre_id is
								// kept as text via ToString.
								result.Add(new DTOPlaylist(
									Convert.ToInt32(dataReader[indexId]),
									dataReader[indexName].ToString(),
									Convert.ToInt32(dataReader[indexPictureId]),
									dataReader[indexGenreId].ToString()
								));
							}
						}
					}
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					// The close and the HandleTracker.Clear call happen only if the connection is
					// not already closed, and they run on both success and exception.
					if (connection.State != System.Data.ConnectionState.Closed)
					{
						connection.Close();
						Community.CsharpSqlite.FileStream.HandleTracker.Clear();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Lấy danh sách các playlist theo id mà người dùng muốn
		/// </summary>
		/// <param name="listPlaylistId">Danh sách id playlist, ngăn cách bằng dấu phẩy</param>
		/// <returns></returns>
		public List<IPlaylist> select(string listPlaylistId)
		{
			List<IPlaylist> result = new List<IPlaylist>();
			using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
			{
				try
				{
					if (connection.State != System.Data.ConnectionState.Open)
						connection.Open();

					using (SqliteCommand command = connection.CreateCommand())
					{
						// This query does not select id, so each result is built with the
						// three-argument DTOPlaylist constructor and carries no id.
						command.CommandText = "SELECT `name`, `picture_id`, `genre_id` FROM `playlist` " +
							"WHERE `id` IN (" + toSafeIdList(listPlaylistId) + ")";

						using (SqliteDataReader dataReader = command.ExecuteReader())
						{
							// No ordinal is looked up for id, because GetOrdinal would not find a
							// column the query does not return.
							int indexName = dataReader.GetOrdinal(COLUMN_NAME);
							int indexPictureId = dataReader.GetOrdinal(COLUMN_PICTURE_ID);
							int indexGenreId = dataReader.GetOrdinal(COLUMN_GENRE_ID);

							while (dataReader.Read())
							{
								result.Add(new DTOPlaylist(
									dataReader[indexName].ToString(),
									Convert.ToInt32(dataReader[indexPictureId]),
									dataReader[indexGenreId].ToString()
								));
							}
						}
					}
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					if (connection.State != System.Data.ConnectionState.Closed)
					{
						connection.Close();
						Community.CsharpSqlite.FileStream.HandleTracker.Clear();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Lấy danh sách tất cả các DTO Playlist
		/// </summary>
		/// <returns>Danh sách chứa các DTOPlaylist</returns>
		public List<DataPlaylist> selectData()
		{
			List<DataPlaylist> result = new List<DataPlaylist>();
			using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
			{
				try
				{
					if (connection.State != System.Data.ConnectionState.Open)
						connection.Open();

					using (SqliteCommand command = connection.CreateCommand())
					{
						command.CommandText = QUERY_SELECT;

						using (SqliteDataReader dataReader = command.ExecuteReader())
						{
							int indexId = dataReader.GetOrdinal(COLUMN_ID);
							int indexName = dataReader.GetOrdinal(COLUMN_NAME);
							int indexPictureId = dataReader.GetOrdinal(COLUMN_PICTURE_ID);
							int indexGenreId = dataReader.GetOrdinal(COLUMN_GENRE_ID);

							while (dataReader.Read())
							{
								// No picture is read here, so PictureBase64 is set to an empty
								// string rather than left unset.
								result.Add(new DataPlaylist()
								{
									Id = Convert.ToInt32(dataReader[indexId]),
									Name = dataReader[indexName].ToString(),
									PictureId = Convert.ToInt32(dataReader[indexPictureId]),
									GenreId = dataReader[indexGenreId].ToString(),
									PictureBase64 = string.Empty
								});
							}
						}
					}
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					if (connection.State != System.Data.ConnectionState.Closed)
					{
						connection.Close();
						Community.CsharpSqlite.FileStream.HandleTracker.Clear();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Lấy danh sách các DTO playlist theo id mà người dùng muốn
		/// </summary>
		/// <param name="listPlaylistId">Danh sách id playlist, ngăn cách bằng dấu phẩy</param>
		/// <returns></returns>
		public List<DataPlaylist> selectData(string listPlaylistId)
		{
			List<DataPlaylist> result = new List<DataPlaylist>();
			using (SqliteConnection connection = new SqliteConnection(Connection.ConnectionString))
			{
				try
				{
					if (connection.State != System.Data.ConnectionState.Open)
						connection.Open();

					using (SqliteCommand command = connection.CreateCommand())
					{
						// Both tables have an id column, so playlist.id is qualified. The LEFT
						// JOIN keeps playlists whose picture_id matches no picture row.
						command.CommandText = "SELECT `playlist`.`id`, `name`, `picture_id`, `genre_id`, " +
							"`picture`.`base64` FROM `playlist` " +
							"LEFT JOIN `picture` ON `playlist`.`picture_id` = `picture`.`id` " +
							"WHERE `playlist`.`id` IN (" + toSafeIdList(listPlaylistId) + ")";

						using (SqliteDataReader dataReader = command.ExecuteReader())
						{
							// The qualified playlist.id is still returned under the column name
							// id, which is why COLUMN_ID finds it.
							int indexId = dataReader.GetOrdinal(COLUMN_ID);
							int indexName = dataReader.GetOrdinal(COLUMN_NAME);
							int indexPictureId = dataReader.GetOrdinal(COLUMN_PICTURE_ID);
							int indexGenreId = dataReader.GetOrdinal(COLUMN_GENRE_ID);
							// DALPicture.COLUMN_BASE64 must name the base64 column selected from
							// the picture table above, or GetOrdinal will not find it.
							int indexPictureBase64 = dataReader.GetOrdinal(DALPicture.COLUMN_BASE64);

							while (dataReader.Read())
							{
								result.Add(new DataPlaylist()
								{
									Id = Convert.ToInt32(dataReader[indexId]),
									Name = dataReader[indexName].ToString(),
									PictureId = Convert.ToInt32(dataReader[indexPictureId]),
									GenreId = dataReader[indexGenreId].ToString(),
									PictureBase64 = dataReader[indexPictureBase64] == null ?
										string.Empty : dataReader[indexPictureBase64].ToString()
								});
							}
						}
					}
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					if (connection.State != System.Data.ConnectionState.Closed)
					{
						connection.Close();
						Community.CsharpSqlite.FileStream.HandleTracker.Clear();
					}
				}
			}
			return result;
		}
	}
}
