/*
 * Loads the videos of one genre, refreshes their favorite and watched flags from shared id
 * dictionaries, and sorts them in place. The public constructor resolves the genre to a value
 * string with AccessGenreVideo.selectForValues, caches that string per genre id in
 * CacheGenreVideoInValues, and passes it to AccessVideo.selectData to get the list. The flags on
 * each DataVideo change only when reloadSign runs, so it must be called after the favorite or
 * watched dictionaries change. The sort setters act on the field directly, so they need a loaded
 * list.
 */
using System;
using System.Collections.Generic;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Model.Interface;

using ALVATEC.Movie.Controller.DAL;

namespace ALVATEC.Movie.Controller.BLL
{
    /// <summary>
    /// class that's offer BLL for Playlist object
    /// in it you'll be able to employ the list video of a genre
    /// and reload the favorited and watched state of video
    /// </summary>
    public class BLLPlaylist : BLLHelper
    {
        string _genreId;
        /// <summary>
        /// Replaced wholesale by each setListVideo call; it is null only when the object was built
        /// through a protected constructor.
        /// </summary>
        List<DataVideo> _listDataVideo;

        protected BLLPlaylist()
        {
            _genreId = string.Empty;
            _listDataVideo = null;
        }
        protected BLLPlaylist(IConnection connection) : base(connection)
        {
            _genreId = string.Empty;
            _listDataVideo = null;
        }
        public BLLPlaylist(IConnection connection, string genreId) : base(connection)
        {
            _genreId = genreId;
            setListVideo(genreId);
        }

        /// <summary>
        /// Membership in each dictionary decides the flag. The byte values are never read, so the
        /// dictionaries act as sets of video ids.
        /// </summary>
        public void reloadSign()
        {
            if (_listDataVideo != null)
            {
                Dictionary<string, byte> dictionaryFavoritedId = DALFavorited.DictionaryVideoId;
                Dictionary<string, byte> dictionaryWatchedId = DALWatched.DictionaryVideoId;

                foreach (DataVideo dataVideo in _listDataVideo)
                {
                    if (dictionaryFavoritedId.ContainsKey(dataVideo.Id))
                    {
                        dataVideo.IsFavorited = true;
                    }
                    else
                    {
                        dataVideo.IsFavorited = false;
                    }

                    // The watched flag is recomputed only for videos whose IsMobileView is true;
                    // other videos keep whatever IsWatched value they already had.
                    if (dataVideo.IsMobileView)
                    {
                        if (dictionaryWatchedId.ContainsKey(dataVideo.Id))
                        {
                            dataVideo.IsWatched = true;
                        }
                        else
                        {
                            dataVideo.IsWatched = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Never returns null: when no list was loaded, an empty one is created and kept in the
        /// field, so later sorts also act on it.
        /// </summary>
        public List<DataVideo> getListVideo()
        {
            if (_listDataVideo == null)
            {
                _listDataVideo = new List<DataVideo>();
            }

            return _listDataVideo;
        }
        /// <summary>
        /// The first call for a genre id stores the looked-up value string in the cache, and later
        /// calls for the same id reuse it instead of calling AccessGenreVideo. The videos
        /// themselves are always reloaded through AccessVideo.selectData.
        /// </summary>
        public void setListVideo(string genreId)
        {
            Dictionary<string, string> cacheGenreVideoInValues = CacheGenreVideoInValues;

            if (cacheGenreVideoInValues.ContainsKey(genreId))
            {
                _listDataVideo = AccessVideo.selectData(cacheGenreVideoInValues[genreId]);
            }
            else
            {
                string videoIdInValues = AccessGenreVideo.selectForValues(genreId);

                // Reached only when the key is absent, so Add cannot hit a duplicate key.
                cacheGenreVideoInValues.Add(genreId, videoIdInValues);

                _listDataVideo = AccessVideo.selectData(videoIdInValues);
            }
        }

        public EnumOrderBy OrderByName
        {
            set
            {
                if (value == EnumOrderBy.ASC)
                {
                    _listDataVideo.Sort((DataVideo first, DataVideo second) =>
                    {
                        return first.Name.CompareTo(second.Name);
                    });
                }
                else if (value == EnumOrderBy.DESC)
                {
                    _listDataVideo.Sort((DataVideo first, DataVideo second) =>
                    {
                        int compare = first.Name.CompareTo(second.Name);

                        if (compare > 0)
                            return -1;
                        else if (compare < 0)
                            return 1;

                        return 0;
                    });
                }
            }
        }
        public EnumOrderBy OrderByView
        {
            set
            {
                if (value == EnumOrderBy.ASC)
                {
                    _listDataVideo.Sort((DataVideo first, DataVideo second) =>
                    {
                        return first.View.CompareTo(second.View);
                    });
                }
                else if (value == EnumOrderBy.DESC)
                {
                    // The descending view sort inverts CompareTo: for views 10 and 250 the
                    // comparison is negative, the lambda returns 1, and the video with 250 views
                    // comes first.
                    _listDataVideo.Sort((DataVideo first, DataVideo second) =>
                    {
                        int compare = first.View.CompareTo(second.View);

                        if (compare > 0)
                            return -1;
                        else if (compare < 0)
                            return 1;

                        return 0;
                    });
                }
            }
        }
    }
}
