/*
 * Loads the playlists that belong to one genre and lets callers reorder them by name. The public
 * constructor calls setListPlaylist, which turns the genre id into a value string (cached in the
 * dictionary from CacheGenrePlaylistInValues) and loads the playlists that value selects.
 * getListPlaylist and OrderByName then work on that one stored list.
 */
using ALVATEC.Movie.Controller.DAL;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Model.Interface;
using System;
using System.Collections.Generic;

namespace ALVATEC.Movie.Controller.BLL
{
    public class BLLChannel : BLLHelper
    {
        #region Private Properties
        private string _genreId;
        private List<DataPlaylist> _listPlaylist;
        #endregion
        #region Constructor
        protected BLLChannel()
            : base()
        {
            _genreId = string.Empty;
            _listPlaylist = null;
        }
        protected BLLChannel(IConnection connection) : base(connection)
        {
            _genreId = string.Empty;
            _listPlaylist = null;
        }
        public BLLChannel(IConnection connection, string genreId) : base(connection)
        {
            _genreId = genreId;
            setListPlaylist(genreId);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// A null list is replaced by a new empty one, which is kept, so objects built through the
        /// protected constructors hand back an empty list rather than null.
        /// </summary>
        public List<DataPlaylist> getListPlaylist()
        {
            if (_listPlaylist == null)
            {
                _listPlaylist = new List<DataPlaylist>();
            }
            return _listPlaylist;
        }
        public void setListPlaylist(string genreId)
        {
            // genreId must not be null, because Dictionary.ContainsKey throws on a null key.
            Dictionary<string, string> cacheGenrePlaylist = CacheGenrePlaylistInValues;
            if (cacheGenrePlaylist.ContainsKey(genreId))
            {
                _listPlaylist = AccessPlaylist.selectData(cacheGenrePlaylist[genreId]);
            }
            else
            {
                string cacheGenrePlaylistInValue = AccessGenrePlaylist.selectForValues(genreId);
                // The fetched value is stored so that a later call for the same genre, using this
                // same dictionary, skips the AccessGenrePlaylist query.
                cacheGenrePlaylist.Add(genreId, cacheGenrePlaylistInValue);
                _listPlaylist = AccessPlaylist.selectData(cacheGenrePlaylistInValue);
            }
        }
        public EnumOrderBy OrderByName
        {
            set
            {
                // Any value other than Ascending or Descending leaves the order unchanged.
                if (value == EnumOrderBy.Ascending)
                {
                    _listPlaylist.Sort(delegate(DataPlaylist first, DataPlaylist second) { return first.Name.CompareTo(second.Name); });
                }
                else if (value == EnumOrderBy.Descending)
                {
                    // Flips the sign of the name comparison. For "Alpha" and "Beta", CompareTo is
                    // negative, this returns 1, and "Beta" sorts first.
                    _listPlaylist.Sort(delegate(DataPlaylist first, DataPlaylist second)
                    {
                        int returnValue = first.Name.CompareTo(second.Name);
                        if (returnValue > 0)
                        {
                            return -1;
                        }
                        else if (returnValue < 0)
                        {
                            return 1;
                        }
                        return 0;
                    });
                }
            }
        }
        #endregion
    }
}
