using ALVATEC.Movie.Model.Interface;

namespace ALVATEC.Movie.Model.DTO
{
    /// <summary>
    /// class that's transfer a picture encoded in Base64
    /// </summary>
    public class DTOPicture : IPicture
    {
        #region Constructor
        /// <summary>
        /// Needed for object initializers, as DALPicture.select(int) uses.
        /// </summary>
        public DTOPicture()
        {
        }
        public DTOPicture(int id, string base64)
        {
            Id = id;
            Base64 = base64;
        }
        #endregion
        #region Public Properties
        public int Id { get; set; }
        /// <summary>
        /// Raw Base64 text. Decoding it is left to the caller.
        /// </summary>
        public string Base64 { get; set; }
        #endregion
    }
}
