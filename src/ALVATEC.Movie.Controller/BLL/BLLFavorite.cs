using System.Collections.Generic;

using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Controller.DAL;

namespace ALVATEC.Movie.Controller.BLL
{
	/// <summary>
	/// Lớp nghiệp vụ quản lí video mà người dùng yêu thích
	/// </summary>
	public class BLLFavorite : BLLHelper
	{
		List<DataVideo> _listDataVideo;

		/// <summary>
		/// With this constructor the list stays null until ListVideoFavorited is read.
		/// </summary>
		protected BLLFavorite()
		{
			_listDataVideo = null;
		}

		public BLLFavorite(IConnection connection)
			: base(connection)
		{
			// Runs the favourites query once at construction, so reloadSign can walk the list
			// straight away.
			_listDataVideo = this.ListVideoFavorited;
		}

		/// <summary>
		/// Load lại nhãn đã xem nếu người dùng xem một video trong danh sách yêu thích.
		/// </summary>
		public void reloadSign(){
			// Walks the list from the last ListVideoFavorited read, not a fresh query. Only videos
			// with IsMobileView set get their IsWatched flag rewritten; the rest keep theirs.
			Dictionary<string, byte> listVideoIdWatched = DALWatched.DictionaryVideoId;

			foreach (DataVideo data in _listDataVideo)
			{
				if (data.IsMobileView)
				{
					if (listVideoIdWatched.ContainsKey(data.Id))
					{
						data.IsWatched = true;
					}
					else {
						data.IsWatched = false;
					}
				}
			}
		}

		/// <summary>
		/// Lấy danh sách video mà người dùng đã đánh dấu là yêu thích
		/// </summary>
		public List<DataVideo> ListVideoFavorited
		{
			get
			{
				string inClauseString = DALFavorited.ListVideoIdInValues;
				// Every read of this property queries again and replaces the cached list.
				_listDataVideo = AccessVideo.selectData(inClauseString);
				return _listDataVideo;
			}
		}

	}
}
