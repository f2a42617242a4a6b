namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// Carries the field name from the base record, so one email entry pairs a field name with an
/// address.
/// </summary>
public record EmailAddressJson()
    : FieldJson()
{
    /// <summary>
    /// Gets an email address.
    /// </summary>
    public string? Email
    {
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
            .Data.Add(Email)
            ;
}  
