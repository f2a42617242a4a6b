namespace UniversalMigrator.Extract.NorveVex.Legacy
{
    /// <summary>
    /// Members take implicit values from 0, so reordering changes stored-value mapping.
    /// </summary>
    internal enum ContactGender
    {
        Unknown,
        Male,
        Female
    }
}
