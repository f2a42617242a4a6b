/*
 * Carries a contact address as six init-only strings, with no validation or combining here.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record ContactAddressJson : DisplayRecord
{
    public string AddressLine1 { get; init; }
    public string AddressLine2 { get; init; }
    public string City { get; init; }
    public string State { get; init; }
    public string PostalCode { get; init; }
    public string Country { get; init; }

    /// <summary>
    /// Appends only AddressLine1 to the base display's Data section; other address fields are not
    /// shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(AddressLine1);
}
