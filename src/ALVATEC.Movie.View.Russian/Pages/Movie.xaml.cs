/*
 * Shows one video's details on a phone page and lets the user play, share or favorite it, from the
 * picture and icons on the page or from three application-bar buttons. Navigation reads the
 * VideoId query value, builds the BLLVideo once, and copies its DataVideo fields into the page
 * controls. Every action goes through _bllVideo: favorite toggles persist through it, and playing
 * opens the video through a "vnd.youtube:" link and then records it as watched. In trial mode,
 * sharing and watching past App.LimitVideoWatched open the marketplace instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Media.Imaging;
using ALVATEC.Movie.Controller.BLL;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Info;
using ALVATEC.Movie.Model.DTO;
using MyToolkit.Multimedia;
using ALVATEC.Movie.Model.Utility;
using Microsoft.Devices;

namespace ALVATEC.Movie.View.Russian.Pages
{
    public partial class Movie : PhoneApplicationPage
    {
        private ProgressIndicator _playProgress;

        /// <summary>
        /// Shared by every page instance, so the two favorite images are loaded once and swapped by
        /// reference.
        /// </summary>
        public static BitmapImage imageFavoriteAdded = new BitmapImage(new Uri("/Images/Movie/FavoriteAdded.png", UriKind.Relative));
        public static BitmapImage imageFavoriteRemoved = new BitmapImage(new Uri("/Images/Movie/FavoriteRemoved.png", UriKind.Relative));
        public static Uri uriIconButtonShare = new Uri("icons/appbar.feature.email.rest.png", UriKind.Relative);
        public static Uri uriIconButtonPlay = new Uri("icons/appbar.transport.play.rest.png", UriKind.Relative);
        public static Uri uriIconButtonFavorite = new Uri("icons/appbar.favs.addto.rest.png", UriKind.Relative);
        protected BLLVideo _bllVideo = null;
        /// <summary>
        /// Constructor for the Page.
        /// </summary>
        public Movie()
        {
            InitializeComponent();
            createApplicationBar();            
        }
        protected void createApplicationBar()
        {
            // Minimized mode keeps the bar collapsed until the user expands it.
            ApplicationBar = new ApplicationBar()
            {
                Mode = ApplicationBarMode.Minimized
            };

            ApplicationBarIconButton buttonAppBarShare = new ApplicationBarIconButton(uriIconButtonShare)
            {
                Text = AppResources.ICON_BUTTON_SHARE
            };
            ApplicationBarIconButton buttonAppBarPlay = new ApplicationBarIconButton(uriIconButtonPlay)
            {
                Text = AppResources.ICON_BUTTON_PLAY
            };
            ApplicationBarIconButton buttonAppbarFavorite = new ApplicationBarIconButton(uriIconButtonFavorite)
            {
                Text = AppResources.ICON_BUTTON_FAVORITED
            };

            // handle click event
            buttonAppBarShare.Click += AppBarShare_Click;
            // Each bar button calls the same method as the matching tap handler on the page, so
            // both paths behave the same.
            buttonAppBarPlay.Click += AppBarPlay_Click;
            buttonAppbarFavorite.Click += AppBarFavorited_Click;

            // add button to page.
            ApplicationBar.Buttons.Add(buttonAppBarShare);
            ApplicationBar.Buttons.Add(buttonAppBarPlay);
            ApplicationBar.Buttons.Add(buttonAppbarFavorite);
        }
        
        /// <summary>
        /// When page is navigatend to
        /// get require information
        /// get video run unique movie set data.
        /// </summary>
        /// <param name="e">EvenetArgs</param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            string videoId = DTOVideo.ID_NOT_EXIST, name = string.Empty;
            // Fills the page from query values, so a page opened without VideoId gets whatever the
            // BLLVideo constructor builds from that id.
            NavigationContext.QueryString.TryGetValue("VideoId", out videoId);
            NavigationContext.QueryString.TryGetValue("Name", out name);
            // The BLLVideo is created only on the first call, so returning to this page instance
            // keeps the video it first loaded.
            ensureCreateBLLVideo(videoId);
            movieName.Text = _bllVideo.DataVideo.Name;
            movieNumberOfView.Text = _bllVideo.DataVideo.ViewInString;
            moviePicture.Source = _bllVideo.DataVideo.PictureImage;
            movieDuration.Text = _bllVideo.DataVideo.Duration;
            movieActor.Text = _bllVideo.DataVideo.Actor;
            movieDescribe.Text = _bllVideo.DataVideo.Describe;
            // This marker is shown only for videos that cannot be viewed on mobile; tapping it
            // opens the not-available notification.
            movieIsMobileView.Visibility = _bllVideo.DataVideo.IsMobileView ? Visibility.Collapsed : Visibility.Visible;
            movieWatched.Visibility = _bllVideo.DataVideo.IsWatched ? Visibility.Visible : Visibility.Collapsed;
            movieFavorited.Source = _bllVideo.DataVideo.IsFavorited ? imageFavoriteAdded : imageFavoriteRemoved;   
            YouTube.CancelPlay();

            base.OnNavigatedTo(e);
        }
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // When CancelPlay reports true, the back press only stops playback and the page stays
            // open.
            if (YouTube.CancelPlay())
            {//Cancel Playing Movie, then cancel back key
                e.Cancel = true;
            }             

            base.OnBackKeyPress(e);
            
        }


        /// <summary>
        /// Sets the icon to match the given state and then persists it, adding to or removing from
        /// favorites through _bllVideo.
        /// </summary>
        private void updateFavoritedImage(bool isFavorited)
        {
            if (isFavorited)
            {
                movieFavorited.Source = imageFavoriteAdded;
                _bllVideo.addToFavorite();
            }
            else
            {
                movieFavorited.Source = imageFavoriteRemoved;
                _bllVideo.removeFromFavorite();
            }
        }
        private void changeFavoriteState()
        {
            VibrateController vibrateController = VibrateController.Default;
            vibrateController.Start(System.TimeSpan.FromMilliseconds(20));

            // The flag is flipped before the update so the update gets the new state, e.g. false
            // becomes true, which shows FavoriteAdded and calls addToFavorite.
            _bllVideo.DataVideo.IsFavorited = !_bllVideo.DataVideo.IsFavorited;
            updateFavoritedImage(_bllVideo.DataVideo.IsFavorited);
        }
        /// <summary>
        /// Play movie
        /// If user not pay
        ///     Will open marketplace in phone
        /// </summary>
        private void playMovie()
        {
            // Trial users who have reached the watch limit are sent to the marketplace, and
            // nothing is played or recorded.
            if (App.IsTrial && !_bllVideo.IsVideoAllowToWatchAgain(App.LimitVideoWatched))
            {//Open marketplace
                MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                marketplaceDetailTask.Show();
                return;
            }
            if (_bllVideo.DataVideo.IsMobileView)
            {//Allow to play
                VibrateController vibrateController = VibrateController.Default;
                vibrateController.Start(System.TimeSpan.FromMilliseconds(20));

                WebBrowserTask movie = new WebBrowserTask();
                // For a video id of "abc" this gives "vnd.youtube:abc?vndapp=youtube_mobile",
                // handed to the phone's browser task.
                movie.URL = "vnd.youtube:" + _bllVideo.DataVideo.Id + "?vndapp=youtube_mobile";
                movie.Show();
                // Recorded right after the task is shown, which may count toward the trial limit
                // checked above.
                _bllVideo.didWatched();

            }
            else
            {//Not allow to play
                // Videos without mobile view only get a message, so nothing is recorded as
                // watched.
                MessageBox.Show(AppResources.MESSAGE_NOT_AVAILABLE_AT_MOBILE);
            }
        }
        /// <summary>
        /// Share link youtube of video for other.
        /// 
        /// </summary>
        private void shareMovie()
        {
            // Trial users never reach the email composer, whether they come from the page, the bar
            // or the notification.
            if (App.IsTrial)
            {//Open marketplace

                MarketplaceDetailTask marketplaceDetailTask = new MarketplaceDetailTask();
                marketplaceDetailTask.Show();
                return;
            }
            // Leaves the recipient empty for the user to fill in; the body is the video's link
            // built from its id.
            EmailComposeTask emailComposeTask = new EmailComposeTask
            {
                To = "",
                Subject = AppResources.EMAIL_SUBJECT_SEND_LINK_YOUTUBE,
                Body = Converter.LinkYoutube(_bllVideo.DataVideo.Id)
            };

            emailComposeTask.Show();
            
           
        }
       
        private void notAvailableMovie()
        {
            // Cancel only closes the notification; Share goes through shareMovie, so the trial
            // check still applies.
            DeepForest.Phone.Assets.Tools.NotificationTool.Show(
                            AppResources.MESSAGE_TITLE_ATTENTION,
                            AppResources.MESSAGE_NOT_AVAILABLE_AT_MOBILE,
                            new DeepForest.Phone.Assets.Tools.NotificationAction(AppResources.BUTTON_CANCEL, () =>
                            {
                               
                            }),
                            new DeepForest.Phone.Assets.Tools.NotificationAction(AppResources.BUTTON_SHARE, () =>
                            {
                                shareMovie();
                            }));
        }
        /// <summary>
        /// Create BLLVideo if not exist
        /// </summary>
        /// <param name="videoId"></param>
        public void ensureCreateBLLVideo(string videoId)
        {
            if (_bllVideo == null)
            {
                _bllVideo = new BLLVideo(App.DatabaseConnection, videoId);
            }
        }
        /// <summary>
        /// Creates the tray progress indicator once, hidden and indeterminate, and attaches it to
        /// the system tray; later calls leave it as it is.
        /// </summary>
        public void ensurePlayProgress()
        {
            if (_playProgress == null)
            {
                _playProgress = new ProgressIndicator();
                _playProgress.Text = AppResources.PROGRESS_PLAYING;
                _playProgress.IsVisible = false;
                _playProgress.IsIndeterminate = true;

                SystemTray.ProgressIndicator = _playProgress;
            }
        }
        /// <summary>
        /// Favorited video: toggle favorited
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void movieFavorite_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            // Reacts when a touch starts rather than on a completed tap, so a single touch toggles
            // the favorite at once.
            changeFavoriteState();
            
        }
        /// <summary>
        /// Can play video
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moviePicture_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            playMovie();
        }
        private void movieShare_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            shareMovie();
        }

        private void movieIsMobileView_ManipulationStarted(object sender, System.Windows.Input.ManipulationStartedEventArgs e)
        {
            notAvailableMovie();
        }
        
        #region ICON HANDLE

        private void AppBarFavorited_Click(object sender, EventArgs e)
        {
            changeFavoriteState();
            
        }

        private void AppBarPlay_Click(object sender, EventArgs e)
        {
            playMovie();          
        }

        private void AppBarShare_Click(object sender, EventArgs e)
        {
            shareMovie();
            
        }

#endregion

        
      
       
    }
}
