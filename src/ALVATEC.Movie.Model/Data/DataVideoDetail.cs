using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.Data
{
    /// <summary>
    /// a video with its actor and description, as the Movie page shows it
    /// </summary>
    public class DataVideoDetail : DataVideo, IVideoDetail
    {
        #region Public Properties
        public string Actor { get; set; }
        public string Describe { get; set; }
        public string ViewInString
        {
            get
            {
                return View.ToString();
            }
        }
        #endregion
    }
}
