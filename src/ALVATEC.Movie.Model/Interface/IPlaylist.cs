namespace ALVATEC.Movie.Model.Interface
{
    /// <summary>
    /// a playlist, its videos are the genre GenreId
    /// </summary>
    public interface IPlaylist
    {
        int Id { get; set; }
        string Name { get; set; }
        int PictureId { get; set; }
        string GenreId { get; set; }
    }
}
