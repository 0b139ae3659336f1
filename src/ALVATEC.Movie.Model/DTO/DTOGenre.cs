namespace ALVATEC.Movie.Model.DTO
{
    /// <summary>
    /// the genre of a channel or a playlist
    /// </summary>
    public class DTOGenre
    {
        /// <summary>
        /// Marker for a genre id that does not exist. Compare against this field, not a literal.
        /// </summary>
        public static readonly string ID_NOT_EXIST = string.Empty;
    }
}
