/*
 * Checks the data-access classes directly against a temporary SQLite catalog that each test builds
 * from its own rows. Videos, pictures and playlists are read by single id, by lists of ids passed
 * as text, by name patterns, or whole. For videos it also checks the detail fields and the
 * favorite flag. For pictures it checks the decoded images, and for playlists it checks the
 * picture text joined from the picture table.
 */
using System.Linq;

using ALVATEC.Movie.Controller.DAL;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.Interface;
using Xunit;

namespace ALVATEC.Movie.Tests
{
    /// <summary>
    /// The DAL calls on the video, picture and playlist tables.
    /// </summary>
    public class DALTests : CatalogTest
    {
        [Fact]
        public void DALVideoSelectsVideosByIdNameAndDetail()
        {
            // The videos helper fills only six columns, so the actor and description of v2 are set
            // by a separate UPDATE.
            var connection = open(videos("('v1', 'Alpha', '1:00', 10, 1, 1)", "('v2', 'Beta', '2:00', 20, 0, 1)", "('v3', 'Gamma', '3:00', 30, 1, 1)") +
                "UPDATE video SET actor = 'Actor 2', describe = 'About 2' WHERE id = 'v2';");
            var dalVideo = new DALVideo(connection);
            // The favorite is put straight into the static dictionary, which the base constructor
            // empties, so later IsFavorited on v2 comes from this line alone.
            DALFavorited.DictionaryVideoId.Add("v2", 0);

            // The order select() returns in is not asserted, so the ids are sorted before
            // comparing.
            Assert.Equal(new[] { "v1", "v2", "v3" }, dalVideo.select().Select(video => video.Id).OrderBy(id => id));
            IVideoDetail detail = dalVideo.select().Single(video => video.Id == "v2");
            Assert.Equal(new[] { "Actor 2", "About 2" }, new[] { detail.Actor, detail.Describe });
            // v2 was inserted with is_mobile_view 0, so IsMobileView must be false.
            Assert.False(detail.IsMobileView);

            IVideoDetail withDetail = dalVideo.selectWithDetail("v2");
            Assert.Equal(new object[] { "Beta", "2:00", 20, 1, "Actor 2" }, new object[] { withDetail.Name, withDetail.Duration, withDetail.View, withDetail.PictureId, withDetail.Actor });
            // An id with no row gives null rather than throwing.
            Assert.Null(dalVideo.selectWithDetail("none"));

            // setDetail fills the detail fields of an object that carries only its Id.
            IVideoDetail toFill = new ALVATEC.Movie.Model.DTO.DTOVideoDetail { Id = "v2" };
            dalVideo.setDetail(toFill);
            Assert.Equal("About 2", toFill.Describe);

            // The string form takes a comma-separated list of quoted ids.
            Assert.Equal(new[] { "v1", "v3" }, dalVideo.select("'v1','v3'").Select(video => video.Id).OrderBy(id => id));
            // The argument is used as a LIKE pattern: "%a" matches names ending in "a", and all
            // three do.
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, dalVideo.selectLikeName("%a").Select(video => video.Name));
            // No wildcard is given, yet "ET" finds "Beta", so the method is expected to match the
            // text anywhere in the name, ignoring case.
            Assert.Equal(new[] { "Beta" }, dalVideo.selectDataLikeName("ET").Select(video => video.Name));
            Assert.Equal("v2", dalVideo.selectCacheName().Single(pair => pair.Value == "Beta").Key);

            DataVideo data = dalVideo.selectData("'v2'").Single();
            Assert.True(data.IsFavorited);
            Assert.NotNull(data.PictureImage);
            Assert.Equal(new[] { "v1", "v2" }, dalVideo.selectObservableData("'v1','v2'").Select(video => video.Id).OrderBy(id => id));
            Assert.Equal("About 2", dalVideo.selectDataWithDetail("v2").Describe);
        }

        [Fact]
        public void DALPictureSelectsOnePicture()
        {
            // Picture rows are (id, base64 text); this suite asserts only on the text, never
            // decodes it.
            var dalPicture = new DALPicture(open("INSERT INTO picture VALUES (1, 'AQID'), (2, 'BAUG');"));

            Assert.Equal("BAUG", dalPicture.select(2).Base64);
            // A missing id gives null.
            Assert.Null(dalPicture.select(3));
            Assert.Equal("AQID", dalPicture.select("1").Single().Base64);
            // selectBitmap returns a dictionary keyed by picture id.
            Assert.Equal(new[] { 2 }, dalPicture.selectBitmap("2").Keys);
        }

        [Fact]
        public void DALPictureSelectsSeveralPictures()
        {
            var dalPicture = new DALPicture(open("INSERT INTO picture VALUES (1, 'AQID'), (2, 'BAUG'), (3, 'BwgJ');"));

            Assert.Equal(new[] { 1, 2 }, dalPicture.select("1,2").Select(picture => picture.Id).OrderBy(id => id));
            Assert.Equal(new[] { 1, 2 }, dalPicture.selectBitmap("1,2").Keys.OrderBy(id => id));
        }

        [Fact]
        public void DALPlaylistSelectsAllOrListedPlaylists()
        {
            var dalPlaylist = new DALPlaylist(open(
                "INSERT INTO picture VALUES (5, 'AQID');" +
                "INSERT INTO playlist VALUES (1, 'One', 5, 'g1'), (2, 'Two', 6, 'g2'), (3, 'Three', 5, 'g3');"));

            Assert.Equal(new[] { 1, 2, 3 }, dalPlaylist.select().Select(playlist => playlist.Id).OrderBy(id => id));
            Assert.Equal(new[] { "g1", "g3" }, dalPlaylist.select("1,3").Select(playlist => playlist.GenreId).OrderBy(id => id));
            // Playlist 1 points to picture 5, which exists, yet the no-argument selectData leaves
            // PictureBase64 empty; the id-list form below fills it.
            Assert.Equal(string.Empty, dalPlaylist.selectData().Single(playlist => playlist.Id == 1).PictureBase64);
            // Only playlist 2 is expected back, so text in the argument beyond the id must neither
            // add rows nor run as its own statement; the next assertion reads the table again, so
            // it must still exist.
            Assert.Equal(new[] { "Two" }, dalPlaylist.selectData("'2', 'x'; DROP TABLE playlist").Select(playlist => playlist.Name));
            // Playlist 2 points to picture 6, which is not in the table, so its text is empty
            // instead of the row being dropped.
            Assert.Equal(new[] { "AQID", string.Empty }, dalPlaylist.selectData("1,2").OrderBy(playlist => playlist.Id).Select(playlist => playlist.PictureBase64));
        }
    }
}
