/*
 * Holds a matter's client contact details as an immutable record, with a debugger display that
 * shows the identifier, the contact type and the names.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record ClientDetailJson : JsonBase
{
    public string ClientId { get; init; }

    public string ContactType { get; init; }
    public string PrimaryName { get; init; }
    public string SecondaryName { get; init; }
    public string TertiaryName { get; init; }
    public object PreferredName { get; init; }
    public bool? IsActive { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The three name parts go into Data as one collection, in primary, secondary and tertiary
        // order. The preferred name and the active flag are left out of the display.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.ClientId).Type.Add(this.ContactType)
                   .Data.Add(value:
                   [
                       this.PrimaryName,
                       this.SecondaryName,
                       this.TertiaryName
                   ]);
    }
}
