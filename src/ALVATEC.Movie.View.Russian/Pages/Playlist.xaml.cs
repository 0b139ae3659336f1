/*
 * Shows the videos of one playlist, chosen by the GenreId and Name in the navigation query string.
 * OnNavigatedTo creates BLLPlaylist, loads the videos for the genre, and binds them to listVideo.
 * Four menu items re-sort by name or view count. Later Loaded events, after returning from a Movie
 * page, call reloadSign on the same BLLPlaylist. Tapping a video opens the Movie page with its id
 * and name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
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
    public partial class Playlist : PhoneApplicationPage
    {
        private string _genreId;
        private string _name;
        protected BLLPlaylist _bllPlaylist;
        
        /// <summary>
        /// OnNavigatedTo binds the list before the first Loaded event, so only later loads need
        /// reloadSign.
        /// </summary>
        private bool isFirstLoad;

        public Playlist()
        {
            InitializeComponent();
            createApplicationBar();

            isFirstLoad = true;

            this.Loaded += Playlist_Loaded;
        }

        protected void createApplicationBar()
        {
            ApplicationBar = new ApplicationBar();
            this.ApplicationBar.Mode = ApplicationBarMode.Minimized;

            ApplicationBarMenuItem menuNameAsc = new ApplicationBarMenuItem(AppResources.MENU_PLAYLIST_SORT_NAME_ASCENDING);
            ApplicationBarMenuItem menuNameDesc = new ApplicationBarMenuItem(AppResources.MENU_PLAYLIST_SORT_NAME_DESCENDING);
            ApplicationBarMenuItem menuViewAsc = new ApplicationBarMenuItem(AppResources.MENU_PLAYLIST_SORT_VIEW_ASCENDING);
            ApplicationBarMenuItem menuViewDesc = new ApplicationBarMenuItem(AppResources.MENU_PLAYLIST_SORT_VIEW_DESCENDING);

            menuNameAsc.Click += menuSortNameByAsc;
            menuNameDesc.Click += menuSortNameByDesc;
            menuViewAsc.Click += menuSortViewByAsc;
            menuViewDesc.Click += menuSortViewByDesc;

            this.ApplicationBar.MenuItems.Add(menuNameAsc);
            this.ApplicationBar.MenuItems.Add(menuNameDesc);
            this.ApplicationBar.MenuItems.Add(menuViewAsc);
            this.ApplicationBar.MenuItems.Add(menuViewDesc);
        }

        void Playlist_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load only clears the flag. Later loads happen when the user navigates back
            // to this page instance.
            if (isFirstLoad)
            {
                this.isFirstLoad = false;
            }
            else
            {
                ensureCreateBLLPlaylist();
                // reloadSign is called on the same object that OnNavigatedTo filled, so the bound
                // list keeps its current sort order.
                _bllPlaylist.reloadSign();
            }
        }

        // Executes when the user taps an item.
        private void ListBox_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // SelectedItem is null when the tap selects nothing, and then no navigation happens.
            IVideo data = this.listVideo.SelectedItem as IVideo;

            if (data != null)
            {
                string videoId = Uri.EscapeDataString(data.Id);
                string name = Uri.EscapeDataString(data.Name);

                Uri uri = new Uri(String.Format("/Pages/Movie.xaml?VideoId={0}&Name={1}", videoId, name), UriKind.Relative);
                NavigationService.Navigate(uri);
            }
        }

        // Sort event
        private void menuSortNameByAsc(object sender, EventArgs e)
        {
            this.ensureCreateBLLPlaylist();
            _bllPlaylist.OrderByName = EnumOrderBy.ASCENDING;
            // The source is set to null first so the ListBox rebuilds its items even if
            // getListVideo returns the same collection object.
            this.listVideo.ItemsSource = null;
            this.listVideo.ItemsSource = _bllPlaylist.getListVideo();
        }
        private void menuSortNameByDesc(object sender, EventArgs e)
        {
            this.ensureCreateBLLPlaylist();
            _bllPlaylist.OrderByName = EnumOrderBy.DESCENDING;
            this.listVideo.ItemsSource = null;
            this.listVideo.ItemsSource = _bllPlaylist.getListVideo();
        }
        private void menuSortViewByAsc(object sender, EventArgs e)
        {
            this.ensureCreateBLLPlaylist();
            // Sorting by view count uses OrderByView, the other sort property. The two view-count
            // handlers differ only in direction.
            _bllPlaylist.OrderByView = EnumOrderBy.ASCENDING;
            this.listVideo.ItemsSource = null;
            this.listVideo.ItemsSource = _bllPlaylist.getListVideo();
        }
        private void menuSortViewByDesc(object sender, EventArgs e)
        {
            this.ensureCreateBLLPlaylist();
            _bllPlaylist.OrderByView = EnumOrderBy.DESCENDING;
            this.listVideo.ItemsSource = null;
            this.listVideo.ItemsSource = _bllPlaylist.getListVideo();
        }

        // When page is navigated to set data context 
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            _genreId = DTOGenre.ID_NOT_EXIST;
            _name = string.Empty;

            NavigationContext.QueryString.TryGetValue("GenreId", out _genreId);
            NavigationContext.QueryString.TryGetValue("Name", out _name);

            this.ApplicationTitle.Text = _name;

            // TryGetValue writes null into _genreId or _name when a key is missing, replacing the
            // defaults set above.
            base.OnNavigatedTo(e);

            // The object is created once per page instance. setListVideo still reloads the videos
            // for the current genre before they are read.
            ensureCreateBLLPlaylist();
            _bllPlaylist.setListVideo(_genreId);
            this.listVideo.ItemsSource = _bllPlaylist.getListVideo();
        }

        public void ensureCreateBLLPlaylist()
        {
            if (_bllPlaylist == null)
            {
                // It captures _genreId at creation, so this call must come after the query string
                // has been read.
                _bllPlaylist = new BLLPlaylist(App.DatabaseConnection, this._genreId);
            }
        }

    }
}
