/*
 * Checks the movie page and the favorites tab against a temporary catalog. On the movie page this
 * covers the detail fields, the watched and favorite flags, and the trial limit on new videos.
 * Watched and favorite marks are kept in static dictionaries that the base constructor empties.
 * Because of that, a mark set through one BLLVideo is seen by later BLLVideo and BLLFavorite
 * objects.
 */
using System.Linq;

using ALVATEC.Movie.Controller.BLL;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.Utility;
using Xunit;

namespace ALVATEC.Movie.Tests
{
    /// <summary>
    /// The Movie page: details, favorites, play and share; and the Favorites tab.
    /// </summary>
    public class VideoTests : CatalogTest
    {
        /// <summary>
        /// The number of watched videos passed to IsVideoAllowToWatchAgain as the trial limit.
        /// </summary>
        private const int LIMIT_VIDEO_WATCHED = 5;

        [Fact]
        public void MoviePageShowsTheVideoDetails()
        {
            // A view count of 1234 is expected back as the text "1234" from ViewInString.
            var connection = open(videos("('v1', 'Stalker', '2:41:00', 1234, 0, 1)") +
                "UPDATE video SET actor = 'Kaidanovsky', describe = 'The Zone' WHERE id = 'v1';");
            // Watching first, on a separate object, shows that IsWatched is read from the shared
            // watched state.
            new BLLVideo(connection, "v1").didWatched();

            DataVideoDetail dataVideo = new BLLVideo(connection, "v1").DataVideo;

            Assert.Equal(new[] { "v1", "Stalker", "2:41:00", "1234", "Kaidanovsky", "The Zone", PICTURE_BASE64 },
                new[] { dataVideo.Id, dataVideo.Name, dataVideo.Duration, dataVideo.ViewInString, dataVideo.Actor, dataVideo.Describe, dataVideo.PictureBase64 });
            Assert.NotNull(dataVideo.PictureImage);
            Assert.False(dataVideo.IsMobileView);
            Assert.True(dataVideo.IsWatched);
            Assert.False(dataVideo.IsFavorited);
        }

        [Fact]
        public void UnknownVideoOrMissingPictureGivesNoData()
        {
            // The insert leaves is_mobile_view out and points to picture 9, which does not exist.
            var connection = open("INSERT INTO video (id, name, duration, picture_id) VALUES ('v1', 'No picture', '1:00', 9);");

            Assert.Null(new BLLVideo(connection, "unknown").DataVideo);
            DataVideoDetail dataVideo = new BLLVideo(connection, "v1").DataVideo;
            // A missing picture gives empty text and a null image rather than no data at all.
            Assert.Equal(string.Empty, dataVideo.PictureBase64);
            Assert.Null(dataVideo.PictureImage);
            Assert.True(dataVideo.IsMobileView);
        }

        [Fact]
        public void FavoritesAreAddedRemovedAndListed()
        {
            var connection = open(videos("('v1', 'One', '1:00', 1, 1, 1)", "('v2', 'Two', '2:00', 2, 1, 1)"));
            Assert.Empty(new BLLFavorite(connection).ListVideoFavorited);

            var bllVideo = new BLLVideo(connection, "v2");
            bllVideo.addToFavorite();
            // Adding the same favorite twice must still leave a single entry in the list.
            bllVideo.addToFavorite();
            Assert.True(bllVideo.DataVideo.IsFavorited);
            var bllFavorite = new BLLFavorite(connection);
            DataVideo favorite = bllFavorite.ListVideoFavorited.Single();
            Assert.Equal("v2", favorite.Id);
            Assert.True(favorite.IsFavorited);
            Assert.True(new BLLVideo(connection, "v2").DataVideo.IsFavorited);

            new BLLVideo(connection, "v2").didWatched();
            // reloadSign updates the watched flag on a list that is already loaded.
            bllFavorite.reloadSign();
            Assert.True(bllFavorite.ListVideoFavorited.Single().IsWatched);

            bllVideo.removeFromFavorite();
            Assert.False(bllVideo.DataVideo.IsFavorited);
            Assert.Empty(new BLLFavorite(connection).ListVideoFavorited);
        }

        [Fact]
        public void TrialLimitRefusesNewVideosPastTheWatchedCount()
        {
            // Seven videos, v1 to v7: two more than the limit.
            var connection = open(videos(Enumerable.Range(1, LIMIT_VIDEO_WATCHED + 2)
                .Select(number => "('v" + number + "', 'Video " + number + "', '1:00', 1, 1, 1)").ToArray()));

            for (int number = 1; number <= LIMIT_VIDEO_WATCHED; number++)
            {
                var bllVideo = new BLLVideo(connection, "v" + number);
                Assert.True(bllVideo.IsVideoAllowToWatchAgain(LIMIT_VIDEO_WATCHED));
                bllVideo.didWatched();
                Assert.True(bllVideo.DataVideo.IsWatched);
            }
            // With five videos watched, a sixth new one is still allowed.
            var bllVideoPastLimit = new BLLVideo(connection, "v" + (LIMIT_VIDEO_WATCHED + 1));
            Assert.True(bllVideoPastLimit.IsVideoAllowToWatchAgain(LIMIT_VIDEO_WATCHED));
            bllVideoPastLimit.didWatched();
            bllVideoPastLimit.didWatched();

            // After the sixth is watched, a seventh new video is refused, while v1, already
            // watched, stays allowed.
            Assert.False(new BLLVideo(connection, "v" + (LIMIT_VIDEO_WATCHED + 2)).IsVideoAllowToWatchAgain(LIMIT_VIDEO_WATCHED));
            Assert.True(new BLLVideo(connection, "v1").IsVideoAllowToWatchAgain(LIMIT_VIDEO_WATCHED));
        }

        [Fact]
        public void ShareMailsTheYoutubeLink()
        {
            // LinkYoutube appends the id as the v parameter of the watch page address.
            Assert.Equal("http://www.youtube.com/watch?v=dQw4w9WgXcQ", Converter.LinkYoutube("dQw4w9WgXcQ"));
        }
    }
}
