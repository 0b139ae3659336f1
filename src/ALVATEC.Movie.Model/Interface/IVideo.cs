namespace ALVATEC.Movie.Model.Interface
{
    /// <summary>
    /// a video of the catalog
    /// </summary>
    public interface IVideo
    {
        string Id { get; set; }
        string Name { get; set; }
        string Duration { get; set; }
        int View { get; set; }
        bool IsMobileView { get; set; }
        int PictureId { get; set; }
    }
}
