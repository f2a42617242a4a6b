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
        // Statuses that the agents name and the list above lacks: an open, a closed, a lead, a
        // billing and a collections matter.
        Open,
        Closed,
        Lead,
        Billing,
        Collections,
    }
}
