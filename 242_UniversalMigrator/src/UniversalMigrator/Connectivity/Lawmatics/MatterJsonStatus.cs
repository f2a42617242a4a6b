namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Unknown is the zero value, so an unset matter status is never PNC.
    /// </summary>
    public enum MatterJsonStatus
    {
        Unknown,
        PNC,
        Hired,
        Lost,
    }
}
