using Graph = Microsoft.Graph.Models;

namespace UniversalMigrator.Extract.Graph;

#region Return_Result<T>
/// <inheritdoc cref="Graph.DirectoryObject"/>
/// <remarks/>
public record ReturnResult<T>
: ReturnResult
{

    /// <summary>
    /// Gets or init the return result that the migration was complete.
    /// </summary>
    /// <value>
    /// The data that the migration exported.
    /// </value>
    public required T Success
    {
        // Both this and Error are required, so a result always carries both values, even after a
        // partial export.
        get;
        init;
    }

    /// <summary>
    /// Gets or inits the exception that the migration threw. Some of 
    /// the data may have been exported.
    /// </summary>
    /// <value>
    /// The return result that the migration ran into.
    /// </value>
    public required Exception Error
    {
        // Required even on success, so readers cannot tell outcome by presence alone.
        get;
        init;
    }
}
#endregion
