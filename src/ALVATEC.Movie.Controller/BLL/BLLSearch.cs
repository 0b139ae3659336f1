/*
 * Finds the videos whose names contain a given text, keeps the result as the current list, and
 * offers flag refresh and in-place sorts on it. getListDataVideoByName tests the text against an
 * id-to-name dictionary from AccessVideo.selectCacheName. It builds a quoted, comma-separated id
 * list from the matches and hands it to AccessVideo.selectData. The result is stored in
 * _listDataVideo, which reloadSign, ListVideo and the sort setters all read, so they act on the
 * most recent search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Text.RegularExpressions;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Model.Interface;

using ALVATEC.Movie.Controller.DAL;

namespace ALVATEC.Movie.Controller.BLL
{
    /// <summary>
    /// class that's offer BLL for search video by name
    /// the name is match in regular expression
    /// </summary>
    public class BLLSearch : BLLHelper
    {
        /// <summary>
        /// Holds the last search result; stays null until a non-blank search runs or ListVideo is
        /// read.
        /// </summary>
        private List<DataVideo> _listDataVideo;

        protected BLLSearch() : base()
        {
        }
        public BLLSearch(IConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// search the list of video by name
        /// </summary>
        /// <param name="patternName"></param>
        /// <returns>list of video</returns>
        public List<DataVideo> getListDataVideoByName(string patternName)
        {
            // Null, empty or whitespace-only text skips the search and returns the previous
            // result, which is null if no search has run yet.
            if (!string.IsNullOrWhiteSpace(patternName))
            {
                patternName = patternName.Trim();
                // Escaping makes every character literal, so the match becomes a plain
                // case-insensitive substring test. For example, "c++ " becomes "c\+\+" after
                // trimming and escaping and matches a name such as "Learn C++ Fast".
                patternName = Regex.Escape(patternName);

                StringBuilder sbVideoId = new StringBuilder();

                // cache of video id with its name
                Dictionary<string, string> dictionaryNameVideo = AccessVideo.selectCacheName();

                // Tracks whether a separator is needed, so commas appear only between entries.
                bool first = true;
                foreach (KeyValuePair<string, string> kvpNameVideo in dictionaryNameVideo)
                {
                    if (Regex.IsMatch(kvpNameVideo.Value, patternName, RegexOptions.IgnoreCase))
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            sbVideoId.Append(",");
                        }

                        // Each id is wrapped in single quotes, so matches with ids 12 and 40
                        // produce '12','40'. With no match the string stays empty.
                        sbVideoId.Append("'");
                        sbVideoId.Append(kvpNameVideo.Key);
                        sbVideoId.Append("'");
                    }
                }

                // Runs even when nothing matched, passing the empty string to selectData, and
                // replaces the previous result.
                _listDataVideo = AccessVideo.selectData(sbVideoId.ToString());
            }

            return _listDataVideo;
        }

        /// <summary>
        /// reload the sign to favorite and watched video
        /// </summary>
        public void reloadSign()
        {
            // For every video, the favorite flag follows membership in DALFavorited's dictionary.
            // The watched flag is recomputed only when IsMobileView is true and is otherwise left
            // as it was.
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
        /// Returns an empty list rather than null before any search and stores it, so the sort
        /// setters can act on it.
        /// </summary>
        public List<DataVideo> ListVideo
        {
            get
            {
                if (_listDataVideo == null)
                {
                    _listDataVideo = new List<DataVideo>();
                }

                return _listDataVideo;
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
                    // The descending comparer inverts the sign so larger View counts come first.
                    // Equal counts return 0 and may be reordered, since List.Sort is not stable.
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
