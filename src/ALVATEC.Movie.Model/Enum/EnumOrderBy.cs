namespace ALVATEC.Movie.Model.Enum
{
    /// <summary>
    /// the order of a sort, ASC and Ascending are ASCENDING,
    /// DESC and Descending are DESCENDING
    /// </summary>
    public enum EnumOrderBy
    {
        ASCENDING,
        DESCENDING,
        ASC = ASCENDING,
        DESC = DESCENDING,
        Ascending = ASCENDING,
        Descending = DESCENDING
    }
}
