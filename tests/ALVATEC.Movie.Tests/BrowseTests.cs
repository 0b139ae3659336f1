using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ALVATEC.Movie.Controller.BLL;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.Enum;
using Xunit;

namespace ALVATEC.Movie.Tests
{
    /// <summary>
    /// The Movies tab, the Channel page and the Playlist page.
    /// </summary>
    public class BrowseTests : CatalogTest
    {
        [Fact]
        public void FeedListsTheChannelsOrderedByIdOrByName()
        {
            var bllFeed = new BLLFeed(open(
                "INSERT INTO channel VALUES (3, 'Comedy', 'g3', 'genre_video', 'comedy.png')," +
                "(1, 'Drama', 'g1', 'genre_playlist', 'drama.png'), (2, 'Action', 'g2', 'genre_video', 'action.png');"));

            // The rows were inserted out of id order, so these orders come from the sort settings
            // and not from insertion.
            bllFeed.OrderById = EnumOrderBy.ASCENDING;
            Assert.Equal(new[] { 1, 2, 3 }, bllFeed.ListChannel.Select(channel => channel.Id));
            DataChannel drama = bllFeed.ListChannel[0];
            // The channel columns, in insert order, are id, name, genre id, genre and picture
            // name.
            Assert.Equal(new[] { "Drama", "g1", "genre_playlist", "drama.png" }, new[] { drama.Name, drama.GenreId, drama.Genre, drama.PictureName });

            bllFeed.OrderById = EnumOrderBy.DESCENDING;
            Assert.Equal(new[] { 3, 2, 1 }, bllFeed.ListChannel.Select(channel => channel.Id));
            bllFeed.OrderByName = EnumOrderBy.ASCENDING;
            Assert.Equal(new[] { "Action", "Comedy", "Drama" }, bllFeed.ListChannel.Select(channel => channel.Name));
            bllFeed.OrderByName = EnumOrderBy.DESCENDING;
            Assert.Equal(new[] { "Drama", "Comedy", "Action" }, bllFeed.ListChannel.Select(channel => channel.Name));
        }

        [Fact]
        public void ChannelListsTheGenrePlaylistsSortedByName()
        {
            // Playlist 2 points at picture 8, which does not exist, so it gets no image. Playlist
            // 3 belongs to another genre and must not appear.
            var bllChannel = new BLLChannel(open(
                "INSERT INTO picture VALUES (7, '" + PICTURE_BASE64 + "');" +
                "INSERT INTO playlist VALUES (1, 'Beta', 7, 'pv1'), (2, 'Alpha', 8, 'pv2'), (3, 'Other', 7, 'pv3');" +
                "INSERT INTO genre_playlist VALUES ('channel-genre', 1), ('channel-genre', 2), ('other-genre', 3);"), "channel-genre");

            bllChannel.OrderByName = EnumOrderBy.ASCENDING;
            List<DataPlaylist> listPlaylist = bllChannel.getListPlaylist();
            Assert.Equal(new[] { "Alpha", "Beta" }, listPlaylist.Select(playlist => playlist.Name));
            // Beta, id 1, is second once sorted by name.
            Assert.Equal("pv1", listPlaylist[1].GenreId);
            Assert.Null(listPlaylist[0].PictureImage);
            Assert.NotNull(listPlaylist[1].PictureImage);

            bllChannel.OrderByName = EnumOrderBy.DESCENDING;
            Assert.Equal(new[] { "Beta", "Alpha" }, bllChannel.getListPlaylist().Select(playlist => playlist.Name));
        }

        [Fact]
        public void PlaylistListsTheGenreVideosSortedAndRefreshesTheirSigns()
        {
            // The view counts 30, 50 and 10 follow neither name order, so the view sorts test a
            // different order from the name sorts.
            var connection = open(videos("('v1', 'Bravo', '10:00', 30, 1, 1)", "('v2', 'Alpha', '12:00', 50, 1, 1)", "('v3', 'Charlie', '9:00', 10, 0, 1)") +
                "INSERT INTO genre_video VALUES ('playlist-genre', 'v1'), ('playlist-genre', 'v2'), ('playlist-genre', 'v3');");
            var bllPlaylist = new BLLPlaylist(connection, "playlist-genre");

            bllPlaylist.OrderByName = EnumOrderBy.ASCENDING;
            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, bllPlaylist.getListVideo().Select(video => video.Name));
            bllPlaylist.OrderByName = EnumOrderBy.DESCENDING;
            Assert.Equal(new[] { "Charlie", "Bravo", "Alpha" }, bllPlaylist.getListVideo().Select(video => video.Name));
            bllPlaylist.OrderByView = EnumOrderBy.ASCENDING;
            Assert.Equal(new[] { 10, 30, 50 }, bllPlaylist.getListVideo().Select(video => video.View));
            bllPlaylist.OrderByView = EnumOrderBy.DESCENDING;
            Assert.Equal(new[] { 50, 30, 10 }, bllPlaylist.getListVideo().Select(video => video.View));

            // the Movie page marks v2 favorited and watched, then the user goes back
            DataVideo shown = bllPlaylist.getListVideo().Single(video => video.Id == "v2");
            // Records change notifications to show that reloadSign updates the objects the page
            // has already bound, not only lists fetched later.
            var changed = new List<string>();
            shown.PropertyChanged += (object sender, PropertyChangedEventArgs e) => changed.Add(e.PropertyName);
            var bllVideo = new BLLVideo(connection, "v2");
            bllVideo.addToFavorite();
            bllVideo.didWatched();
            bllPlaylist.reloadSign();

            Assert.True(shown.IsFavorited);
            Assert.True(shown.IsWatched);
            Assert.Contains("IsFavorited", changed);
            Assert.Contains("IsWatched", changed);
            // Only v2 changed; v1 keeps its signs.
            Assert.False(bllPlaylist.getListVideo().Single(video => video.Id == "v1").IsFavorited);
        }

        [Fact]
        public void GenresAreReadOnceForTheApplicationRun()
        {
            string rows = "INSERT INTO playlist VALUES (1, 'First', 1, 'pv');";
            var connection = open(rows + "INSERT INTO genre_playlist VALUES ('cached-genre', 1);");
            // This first read puts "cached-genre" into the static genre cache.
            Assert.Single(new BLLChannel(connection, "cached-genre").getListPlaylist());

            // a new catalog without the genre's rows: the cache still names playlist 1
            var otherConnection = open(rows);
            Assert.Equal("First", new BLLChannel(otherConnection, "cached-genre").getListPlaylist().Single().Name);
            // An unknown genre gives empty lists, not null.
            Assert.Empty(new BLLChannel(otherConnection, "empty-genre").getListPlaylist());
            Assert.Empty(new BLLPlaylist(otherConnection, "empty-genre").getListVideo());
        }
    }
}
