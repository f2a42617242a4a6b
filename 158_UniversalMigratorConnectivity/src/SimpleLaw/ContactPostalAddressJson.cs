namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// A postal address row that may also carry an email, tied to its parent by ParentId.
/// </summary>
public record ContactPostalAddressJson : JsonBase<string>
{
    public string? ParentId { get; init; }

    public long DisplayOrder { get; init; }

    public string? Label { get; init; }

    public string? Location { get; init; }

    /// <summary>
    /// Indicates whether this is a primary postal address.
    /// The value "Yes" may also be in another language.
    /// </summary>
    public string? IsPrimary { get; init; }

    public string? Email { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Location is shown as the type, email as data and the label last as a postfix.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Location)
            .Data.Add(Email)
            .Postfix.Add(Label);
    }
}
