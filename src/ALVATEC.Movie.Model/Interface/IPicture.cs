namespace ALVATEC.Movie.Model.Interface
{
    /// <summary>
    /// a picture encoded in Base64
    /// </summary>
    public interface IPicture
    {
        int Id { get; set; }
        string Base64 { get; set; }
    }
}
