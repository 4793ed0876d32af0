namespace LicenceManager
{
    /// <summary>
    /// Kind of licence: Full never expires, Trial ends at its EndDate
    /// </summary>
    public enum LicenceType
    {
        Full,
        Trial
    }
}
