using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.DTO
{
    /// <summary>
    /// class that's transfer a video
    /// </summary>
    public class DTOVideo : IVideo
    {
        #region Constant Properties
        /// <summary>
        /// the is_mobile_view value of a video that plays on the phone
        /// </summary>
        public const int VIEWABLE_AT_MOBILE = 1;
        public static readonly string ID_NOT_EXIST = string.Empty;
        #endregion
        #region Constructor
        public DTOVideo()
        {
        }
        public DTOVideo(string id, string name, string duration, int view, bool isMobileView, int pictureId)
        {
            Id = id;
            Name = name;
            Duration = duration;
            View = view;
            IsMobileView = isMobileView;
            PictureId = pictureId;
        }
        #endregion
        #region Public Properties
        public string Id { get; set; }
        public string Name { get; set; }
        public string Duration { get; set; }
        public int View { get; set; }
        public bool IsMobileView { get; set; }
        public int PictureId { get; set; }
        #endregion
    }
}
