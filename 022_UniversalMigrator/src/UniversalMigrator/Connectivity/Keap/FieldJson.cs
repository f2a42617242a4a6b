namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// Encapsulates a field.
/// </summary>
public record FieldJson()
    : DisplayRecord
{
    /// <summary>
    /// The name of the field.
    /// </summary>
    public string? Field
    {
        // Names which field of the owning record this value fills; subclasses inherit it as their
        // display identity.
        get;
        init;
    }

    /// <summary>
    /// Gets a new <see cref="DisplayBuilder"/> instance for debugging.
    /// </summary>
    /// <param name="Builder">The initial <see cref="DisplayBuilder"/> instance.</param>
    /// <returns>The debugging display builder for this instance.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Field)
            ;
}  
