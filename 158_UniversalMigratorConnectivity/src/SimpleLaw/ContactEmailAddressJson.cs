/*
 * Holds one contact email address with a ParentId, a numeric DisplayOrder, and nullable string
 * fields.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactEmailAddressJson: JsonBase<string>
{
    public string? ParentId { get; init; }

    public long DisplayOrder { get; init; }

    public string? Label { get; init; }

    public string? Location { get; init; }

    /// <summary>
    /// IsPrimary is a string rather than a bool, so its value is kept unparsed.
    /// </summary>
    public string? IsPrimary { get; init; }

    public string? Email { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // Location fills the type slot, Email the data slot, and Label the postfix.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Location).Data.Add(Email).Postfix.Add(Label);
    }
}
