namespace ALVATEC.Movie.Model.Interface
{
    /// <summary>
    /// the connection to the catalog database
    /// </summary>
    public interface IConnection
    {
        string ConnectionString { get; }
    }
}
