/*
 * Shows the playlists of one genre. The GenreId and Name values come from the navigation query
 * string. OnNavigatedTo reads them, titles the page, loads the list through BLLChannel, and binds
 * it. The two menu items re-sort the same object by name. Tapping a playlist opens the Playlist
 * page with that playlist's GenreId and Name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;
using ALVATEC.Movie.Model.Enum;
using ALVATEC.Movie.Controller.BLL;

namespace ALVATEC.Movie.View.Russian.Pages
{
    public partial class Channel : PhoneApplicationPage
    {
        private string _genreId;
        private string _name;
        protected BLLChannel _bllChannel;

        public Channel()
        {
            InitializeComponent();
            this.createApplicationBar();
        }

        protected void createApplicationBar()
        {
            ApplicationBar = new ApplicationBar();
            ApplicationBar.Mode = ApplicationBarMode.Minimized;

            ApplicationBarMenuItem menuNameAsc = new ApplicationBarMenuItem(AppResources.MENU_CHANNEL_SORT_NAME_ASCENDING);
            ApplicationBarMenuItem menuNameDesc = new ApplicationBarMenuItem(AppResources.MENU_CHANNEL_SORT_NAME_DESCENDING);

            menuNameAsc.Click += menuSortNameAsc_Click;
            menuNameDesc.Click += menuSortNameDesc_Click;

            this.ApplicationBar.MenuItems.Add(menuNameAsc);
            this.ApplicationBar.MenuItems.Add(menuNameDesc);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            _genreId = DTOGenre.ID_NOT_EXIST;
            _name = string.Empty;

            // TryGetValue always writes its out argument. If the key is missing, _genreId and
            // _name become null, not the values set above.
            NavigationContext.QueryString.TryGetValue("GenreId", out _genreId);
            NavigationContext.QueryString.TryGetValue("Name", out _name);

            this.ApplicationTitle.Text = _name;

            base.OnNavigatedTo(e);

            // The object is created with _genreId only once per page instance. setListPlaylist is
            // then called with the current genre before the list is read.
            this.ensureCreateBLLChannel();
            _bllChannel.setListPlaylist(_genreId);
            this.listPlaylist.ItemsSource = _bllChannel.getListPlaylist();
        }

        public void ensureCreateBLLChannel()
        {
            if (_bllChannel == null)
            {
                // It uses the _genreId that is current at first creation, so OnNavigatedTo must
                // set that field before calling here.
                _bllChannel = new BLLChannel(App.DatabaseConnection, this._genreId);
            }
        }

        // Executes when the user taps an item.
        private void ListBox_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            IPlaylist data = this.listPlaylist.SelectedItem as IPlaylist;

            if (data != null)
            {
                string genreId = Uri.EscapeDataString(data.GenreId);
                string name = Uri.EscapeDataString(data.Name);

                // The values are escaped so names containing & or = cannot break the Playlist
                // page's query string.
                Uri uri = new Uri(String.Format("/Pages/Playlist.xaml?GenreId={0}&Name={1}", genreId, name), UriKind.Relative);
                NavigationService.Navigate(uri);
            }
        }

        // Sort event
        private void menuSortNameAsc_Click(object sender, EventArgs e)
        {
            this.ensureCreateBLLChannel();
            _bllChannel.OrderByName = EnumOrderBy.ASCENDING;
            // The source is cleared first so the ListBox rebuilds its items even if
            // getListPlaylist returns the same collection object.
            this.listPlaylist.ItemsSource = null;
            this.listPlaylist.ItemsSource = _bllChannel.getListPlaylist();
        }
        private void menuSortNameDesc_Click(object sender, EventArgs e)
        {
            this.ensureCreateBLLChannel();
            _bllChannel.OrderByName = EnumOrderBy.DESCENDING;
            this.listPlaylist.ItemsSource = null;
            this.listPlaylist.ItemsSource = _bllChannel.getListPlaylist();
        }
        private void menuSortNumberAsc_Click(object sender, EventArgs e)
        {
            
        }
        private void menuSortNumberDesc_Click(object sender, EventArgs e)
        {
            
        }
    }
}
