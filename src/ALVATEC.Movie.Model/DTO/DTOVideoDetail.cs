using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.DTO
{
    /// <summary>
    /// class that's transfer a video with its actor and description
    /// </summary>
    public class DTOVideoDetail : DTOVideo, IVideoDetail
    {
        #region Constructor
        public DTOVideoDetail()
        {
        }
        public DTOVideoDetail(string id, string name, string duration, int view, bool isMobileView, int pictureId, string actor, string describe)
            : base(id, name, duration, view, isMobileView, pictureId)
        {
            Actor = actor;
            Describe = describe;
        }
        #endregion
        #region Public Properties
        public string Actor { get; set; }
        public string Describe { get; set; }
        #endregion
    }
}
