namespace ALVATEC.Movie.Model.Interface
{
    /// <summary>
    /// a video with its actor and description
    /// </summary>
    public interface IVideoDetail : IVideo
    {
        string Actor { get; set; }
        string Describe { get; set; }
    }
}
