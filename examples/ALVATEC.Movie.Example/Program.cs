/*
 * Runs the catalog from the command line the way the phone pages do. It opens the SQLite file
 * named by the first argument, walks the channels and what each one holds, and remembers the first
 * video it sees. That video's detail page is printed and added to the favorites, and then the
 * favorites are listed. A search runs only when a second argument is given. Every step uses the
 * one connection opened at the start.
 */
using System;
using System.Collections.Generic;

using ALVATEC.Movie.Controller.BLL;
using ALVATEC.Movie.Model.Class;
using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.Utility;

namespace ALVATEC.Movie.Example
{
    /// <summary>
    /// The phone's part over the Model and Controller, as the pages call them:
    /// dotnet run -- CATALOG.sqlite [SEARCH TEXT]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // App.Application_Launching opens the catalog
            IConnection connection = new ClassConnection("Version=3,uri=file:" + args[0]);

            // the Movies tab (MainPage.setGridMovies) and what tapping a channel opens (MainPage.HubTile_Tap)
            BLLFeed bllFeed = new BLLFeed(connection);
            bllFeed.OrderById = EnumOrderBy.ASCENDING;
            DataVideo firstVideo = null;
            Console.WriteLine("Movies:");
            foreach (DataChannel channel in bllFeed.ListChannel)
            {
                Console.WriteLine("  " + channel.Name);
                // A channel whose Genre matches neither case prints only its name. The same
                // GenreId is passed as a channel id for playlists and as a playlist id for videos.
                switch (channel.Genre)
                {
                    case "genre_playlist":
                        foreach (DataPlaylist playlist in new BLLChannel(connection, channel.GenreId).getListPlaylist())
                        {
                            Console.WriteLine("    playlist " + playlist.Name);
                        }
                        break;
                    case "genre_video":
                        foreach (DataVideo video in new BLLPlaylist(connection, channel.GenreId).getListVideo())
                        {
                            Console.WriteLine("    video {0} ({1}, {2} views)", video.Name, video.Duration, video.View);
                            // ?? assigns only while firstVideo is null, so it keeps the first
                            // video of the first video channel: for videos A then B, it keeps A.
                            firstVideo = firstVideo ?? video;
                        }
                        break;
                }
            }

            // the Movie page of the first video, which the user adds to the favorites
            BLLVideo bllVideo = new BLLVideo(connection, firstVideo.Id);
            DataVideoDetail dataVideo = bllVideo.DataVideo;
            Console.WriteLine("Movie: {0} ({1}, {2} views)", dataVideo.Name, dataVideo.Duration, dataVideo.ViewInString);
            Console.WriteLine("  actor: " + dataVideo.Actor);
            Console.WriteLine("  " + dataVideo.Describe);
            Console.WriteLine("  link: " + Converter.LinkYoutube(dataVideo.Id));
            // The favorites are read only after this call, so the list below is built once the add
            // has run.
            bllVideo.addToFavorite();

            Console.WriteLine("Favorites:");
            foreach (DataVideo video in new BLLFavorite(connection).ListVideoFavorited)
            {
                Console.WriteLine("  " + video.Name);
            }

            if (args.Length > 1)
            {
                Console.WriteLine("Search \"{0}\":", args[1]);
                // A null search result becomes an empty list, so the loop then prints nothing
                // under the header.
                foreach (DataVideo video in new BLLSearch(connection).getListDataVideoByName(args[1]) ?? new List<DataVideo>())
                {
                    Console.WriteLine("  " + video.Name);
                }
            }
        }
    }
}
