namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// Task priority parser.
/// </summary>
internal static class TaskPriorities
{
    /// <summary>
    /// Parses the reminder priority.
    /// </summary>
    /// <param name="Id">The identifier of the priority.</param>
    /// <returns>The normalized reminder priority.</returns>
    public static TaskPriority Parse(Nullable<Int64> Id)
    {
        // Only 0 and 1 have a meaning here. Null, negative and all other values map to Unknown
        // rather than throwing an error.
        switch (Id)
        {
            case 0:
                return TaskPriority.Normal;
            case 1:
                return TaskPriority.High;
            default:
                return TaskPriority.Unknown;
        }
    }
}
