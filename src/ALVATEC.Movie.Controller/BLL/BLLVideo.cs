/*
 * Loads one video's details and updates its favorite and watched state, both on the loaded object
 * and in the shared id dictionaries of DALFavorited and DALWatched. Each mutator first sets the
 * flag on the DataVideoDetail, then adds the id to or removes it from the matching dictionary,
 * where list classes read it back through reloadSign. Every method reads _dataVideo, which only
 * the public constructor fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Controller.DAL;

namespace ALVATEC.Movie.Controller.BLL
{
    /// <summary>
    /// class that's offer BLL for Video object
    /// in it you'll be able to employ the video and
    /// more importantly establish the state of video
    /// to favorited, watched or re watched
    /// </summary>
    public class BLLVideo : BLLHelper
    {
        DataVideoDetail _dataVideo;

        protected BLLVideo()
        {
            _dataVideo = null;
        }
        protected BLLVideo(IConnection connection) : base(connection)
        {
            _dataVideo = null;
        }
        public BLLVideo(IConnection connection, string videoId) : base(connection)
        {
            _dataVideo = AccessVideo.selectDataWithDetail(videoId);
        }

        public void addToFavorite()
        {
            _dataVideo.IsFavorited = true;

            Dictionary<string, byte> dictionary = DALFavorited.DictionaryVideoId;
            // Checking first keeps Dictionary.Add from throwing when the same video is favorited
            // twice; the byte 0 is only a placeholder value.
            if (!dictionary.ContainsKey(_dataVideo.Id))
            {
                dictionary.Add(_dataVideo.Id, 0);
            }
        }
        public void removeFromFavorite()
        {
            _dataVideo.IsFavorited = false;

            // Remove returns false without throwing when the id is absent, so removing an
            // unfavorited video is harmless.
            DALFavorited.DictionaryVideoId.Remove(_dataVideo.Id);
        }

        public void didWatched()
        {
            _dataVideo.IsWatched = true;

            Dictionary<string, byte> cacheSetting = DALWatched.DictionaryVideoId;

            // add to cache if not existed
            if (!cacheSetting.ContainsKey(_dataVideo.Id))
            {
                cacheSetting.Add(_dataVideo.Id, 0);
            }
        }
        /// <summary>
        /// Returns true when the video is already in CacheSettingWatched. Otherwise it returns true
        /// while that dictionary holds no more entries than the limit: with a limit of 5, 5 entries
        /// give true and 6 give false.
        /// </summary>
        public bool IsVideoAllowToWatchAgain(int limitVideoWatched)
        {
            Dictionary<string, byte> cacheSetting = CacheSettingWatched;

            if (cacheSetting.ContainsKey(_dataVideo.Id))
            {
                return true;
            }
            else
            {
                if (cacheSetting.Count <= limitVideoWatched)
                    return true;
            }

            return false;
        }
        
        public DataVideoDetail DataVideo 
        {
            get
            {
                return _dataVideo;
            }
        }
    }
}
