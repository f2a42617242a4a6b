namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Represents a record able to supply a search request.
/// </summary>
public abstract record SearchRequest : DisplayRecord
{
    public IDictionary<String, String> GetArgs()
    {
        // Keys compare without regard to case, so a subclass writing the same name in another case
        // replaces the entry instead of adding a second one.
        var result = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase);
        GetArgs(result);
        return result;
    }

    /// <summary>
    /// Overrides must call the base first so every level of the hierarchy adds its own arguments.
    /// </summary>
    protected virtual void GetArgs(IDictionary<String, String> Target)
    {
    }
}
