using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Resources;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Shell;

using ALVATEC.Movie.Model.Class;
using ALVATEC.Movie.Model.DTO;
using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.View.Russian
{
    public partial class App : Application
    {
        #region Private Members

        private static IConnection dbConnection;
        private bool phoneApplicationInitialized = false;

        #endregion

        #region Public Members

        public static IConnection DatabaseConnection { get { return dbConnection; } }

        #endregion

        #region Windows Phone properties

        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }
        public static bool IsTrial { get; private set; }
        public static int LimitVideoWatched { get { return 5; } }

        private void DetermineIsTrail()
        {
            LicenseInformation lc = new LicenseInformation();
            IsTrial = lc.IsTrial();
        }

        #endregion

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions.
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            DetermineIsTrail();

            StreamResourceInfo sr = Application.GetResourceStream(new Uri(dbName, UriKind.Relative));
            IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication();
            if (!isf.FileExists(dbName))
            {

                using (IsolatedStorageFileStream file = isf.OpenFile(dbName, FileMode.CreateNew))
                {
                    byte[] buffer = new byte[32 * 1024];
                    while (true)
                    {
                        int count = sr.Stream.Read(buffer, 0, buffer.Length);
                        if (count <= 0)
                            break;

                        file.Write(buffer, 0, count);
                    }
                }
            }
            dbConnection = new ClassConnection("Version=3,uri=file:" + dbName);

        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            if (dbConnection == null)
            {
                dbConnection = new ClassConnection("Version=3,uri=file:" + dbName);
            }
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {

        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                System.Diagnostics.Debugger.Break();
            }
        }

        #region Phone application initialization

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new TransitionFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

        #region Private Members

        private static readonly string dbName = "movie_russian.sqlite";

        #endregion
    }
}
