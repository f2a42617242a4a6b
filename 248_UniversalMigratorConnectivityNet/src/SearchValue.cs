namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A single or aggregate search value
/// </summary>
public abstract record SearchValue : DisplayRecord
{
    /// <summary>
    /// Debugger display calls this too, so it must not throw on a half-built value.
    /// </summary>
    public abstract string GetSearchString();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(GetSearchString());
    }

    protected SearchValue() { }
}
