/*
 * Lays out the main hub: a two-column grid of tiles, one per feed channel, a list of favorited
 * videos, and a search box whose results fill a second list. The feed, favorite and search logic
 * objects are created lazily, each only once per page and all on App.DatabaseConnection. The grid
 * is built once, in the constructor. Tapping a tile finds its channel by the tile's position among
 * the grid's children, so that position must match the index in _bllFeed.ListChannel. Later Loaded
 * events refresh the search and favorite lists when the user comes back to the page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

using ALVATEC.Movie.Model.Data;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Controller.BLL;

namespace ALVATEC.Movie.View.Russian
{
    public partial class MainPage : PhoneApplicationPage
    {
        private ProgressIndicator _searchProgress;

        protected BLLFeed _bllFeed;

        protected BLLFavorite _bllFavorite;

        protected BLLSearch _bllSearch;

        /// <summary>
        /// True until the first Loaded event. The constructor already binds the favorites, so only
        /// later loads need a refresh.
        /// </summary>
        private bool isFirstLoad;

        public MainPage()
        {
            // init things.
            this.ensureCreateBLLFavorite();
            InitializeComponent();
            // ensureCreateBLLFavorite runs before this line, so _bllFavorite is never null here.
            this.listFavorite.ItemsSource = this._bllFavorite.ListVideoFavorited;

            this.isFirstLoad = true;

            // Builds the channel tiles once per page instance. Loaded does not rebuild them.
            this.setGridMovies();
            this.Loaded += MainPage_Loaded;
        }

        // When page loaded
        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The first Loaded follows the constructor, which has just filled the lists, so it
            // only clears the flag. Later Loaded events, after the user navigates back, reload the
            // lists.
            if (this.isFirstLoad)
            {
                this.isFirstLoad = false;
            }
            else
            {
                // The search object may not exist yet if no search has run, so it is created
                // before reloadSign is called on it.
                ensureCreateBLLSearch();
                _bllSearch.reloadSign();
                this.ensureCreateBLLFavorite();
                // The favorites list is assigned again from ListVideoFavorited, so changes made on
                // other pages appear.
                this.listFavorite.ItemsSource = this._bllFavorite.ListVideoFavorited;
            }
            
        }

        // Open website (Click event)
        private void buttonWebsite_Click(object sender, RoutedEventArgs e)
        {
            WebBrowserTask browserTask = new WebBrowserTask();
            browserTask.Uri = new Uri("http://www.devstudio.example/");
            browserTask.Show();
        }

        // Contact email support (Click event)
        private void buttonSupport_Click(object sender, RoutedEventArgs e)
        {
            EmailComposeTask email = new EmailComposeTask();
            email.To = "support@devstudio.example";
            email.Subject = AppResources.EMAIL_SUBJECT_SUPPORT;
            email.Show();
        }

        // Executes when the user taps the item.
        private void HubTile_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            UIElement target = sender as UIElement;
            // The tile's position among GridMovies.Children is used as the channel index. This
            // works because setGridMovies adds one tile per channel in ListChannel order.
            int index = this.GridMovies.Children.IndexOf(target);

            IChannel channel = this._bllFeed.ListChannel[index];
            // Both values are escaped so a name such as "A&B" becomes "A%26B" and cannot break the
            // query string.
            string genreId = Uri.EscapeDataString(channel.GenreId);
            string name = Uri.EscapeDataString(channel.Name);

            Uri uri = null;
            // The channel's Genre value chooses the target page. genre_playlist opens the Channel
            // page and genre_video opens the Playlist page, each with the same GenreId and Name
            // parameters.
            switch (channel.Genre) // genre
            {
                case "genre_playlist":
                    uri = new Uri(String.Format("/Pages/Channel.xaml?GenreId={0}&Name={1}", genreId, name), UriKind.Relative);
                    break;
                case "genre_video":
                    uri = new Uri(String.Format("/Pages/Playlist.xaml?GenreId={0}&Name={1}", genreId, name), UriKind.Relative);
                    break;
                default:
                    break;
            }

            NavigationService.Navigate(uri);
        }

        // Executes when the user taps an item.
        private void ListBox_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            ListBox target = sender as ListBox;
            // The item comes from SelectedItem. A tap that selects nothing gives null, and then no
            // navigation happens.
            IVideo data = target.SelectedItem as IVideo;

            if (data != null)
            {
                string videoId = Uri.EscapeDataString(data.Id);
                string name = Uri.EscapeDataString(data.Name);

                Uri uri = new Uri(String.Format("/Pages/Movie.xaml?VideoId={0}&Name={1}", videoId, name), UriKind.Relative);
                NavigationService.Navigate(uri);
            }
        }

        private void textBoxSearchName_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if(e.Key == Key.Enter){
                // Only the Enter key starts a search. The tray progress indicator is created once
                // and then reused.
                this.ensureSearchProgress();
                this._searchProgress.IsVisible = true;
                this.listSearchResult.Focus();
                this.ensureCreateBLLSearch();
                // The search runs inside this handler and its result becomes the list's source.
                // The indicator is hidden again right after.
                this.listSearchResult.ItemsSource = this._bllSearch.getListDataVideoByName(this.textBoxSearchName.Text);
                this._searchProgress.IsVisible = false;
            }
        }

        /* #################################################################################### */
        /* ############################## Extendd Method ###################################### */
        /* #################################################################################### */

        public void setGridMovies()
        {
            this.ensureCreateBLLFeed();
            // The sort order is set before ListChannel is read, so the tiles follow ascending id
            // order.
            this._bllFeed.OrderById = EnumOrderBy.ASCENDING;
            List<DataChannel> channels = this._bllFeed.ListChannel;

            this.GridMovies.ColumnDefinitions.Clear();
            this.GridMovies.RowDefinitions.Clear();
            this.GridMovies.Children.Clear();

            int numberColumn = 2;
            // This is ceiling division. With 5 channels, 5 / 2 = 2 with remainder 1, so there are
            // 3 rows and the last row holds one tile in column 0. With no channels, no rows or
            // tiles are made.
            int numberRow = channels.Count / numberColumn;
            if (channels.Count % numberColumn != 0)
                numberRow++;
            
            for (int i = 0; i < numberColumn; i++)
            {
                ColumnDefinition col = new ColumnDefinition();
                this.GridMovies.ColumnDefinitions.Add(col);
            }

            for (int i = 0; i < numberRow; i++)
            {
                RowDefinition row = new RowDefinition();
                // Auto height lets each row size itself to its tallest tile.
                row.Height = GridLength.Auto;
                this.GridMovies.RowDefinitions.Add(row);
            }

            // One Thickness value is shared by all tiles. It gives a 12-pixel gap on the left and
            // top of each tile.
            Thickness thickness = new Thickness(12, 12, 0, 0);
            EventHandler<System.Windows.Input.GestureEventArgs> tap = HubTile_Tap;

            int channelIndex = 0;
            for (int i = 0; i < numberRow; i++)
            {
                // channelIndex < channels.Count stops the fill partway through the last row when
                // the count is odd.
                for (int j = 0; j < numberColumn && channelIndex < channels.Count; j++, channelIndex++)
                {
                    DataChannel channel = channels[channelIndex];


                    Uri uri = new Uri("/Images/Channel/" + channel.PictureName, UriKind.Relative);

                    HubTile hubTile = new HubTile();
                    hubTile.Message = channel.Name;
                    hubTile.Source = new BitmapImage(uri);
                    hubTile.Margin = thickness;
                    hubTile.Tap += tap;
                    this.GridMovies.Children.Add(hubTile);
                    // Column j and row i put tiles in row-major order, matching the order they
                    // were added to Children.
                    Grid.SetColumn(hubTile, j);
                    Grid.SetRow(hubTile, i);
                }
            }
        }// end of setGridMovie method

        public void ensureCreateBLLFeed()
        {
            // The feed object is created on the first call and kept for the life of the page.
            if (_bllFeed == null)
                _bllFeed = new BLLFeed(App.DatabaseConnection);
        }

        public void ensureCreateBLLFavorite()
        {
            if (_bllFavorite == null)
                _bllFavorite = new BLLFavorite(App.DatabaseConnection);
        }

        public void ensureCreateBLLSearch()
        {
            if(_bllSearch == null)
                _bllSearch = new BLLSearch(App.DatabaseConnection);
        }

        public void ensureSearchProgress()
        {
            if (this._searchProgress == null)
            {
                this._searchProgress = new ProgressIndicator();
                this._searchProgress.Text = AppResources.PROGRESS_SEARCHING;
                this._searchProgress.IsVisible = false;
                this._searchProgress.IsIndeterminate = true;
                // Installs the indicator in the system tray. Its IsVisible is then switched by the
                // search handler.
                SystemTray.ProgressIndicator = this._searchProgress;
            }
        }
    }
}
