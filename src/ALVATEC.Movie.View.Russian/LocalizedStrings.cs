namespace ALVATEC.Movie.View.Russian
{
    /// <summary>
    /// The instance of this class is made a static resource in App.xaml file
    /// To use this in code, declare a variable of this type
    /// e.g LocalizedStrings localizedStrings = new LocalizedStrings();
    /// </summary>
    public class LocalizedStrings
    {
        /// <summary>
        /// Static, so every LocalizedStrings instance, including the App.xaml resource, returns
        /// this one shared AppResources object.
        /// </summary>
        static AppResources localizedResources = new AppResources();
        
        /// Property that will return the resource class(AppResources) with all the string properties
        public AppResources LocalizedResources
        {
            get
            {          
                return localizedResources;
            }
        }

    }
}
