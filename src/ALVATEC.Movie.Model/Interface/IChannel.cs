namespace ALVATEC.Movie.Model.Interface
{
    /// <summary>
    /// a channel of the Movies tab,
    /// Genre names the table that holds its items
    /// </summary>
    public interface IChannel
    {
        int Id { get; set; }
        string Name { get; set; }
        string GenreId { get; set; }
        string Genre { get; set; }
        string PictureName { get; set; }
    }
}
