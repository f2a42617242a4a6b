/*
 * A postal address kept as up to six street lines plus city, region, postal code, county and
 * country. Create splits one multi-line address string into these fields and then repacks the
 * streets through WithStreets. The packet is valid only when at least one street line is not
 * blank.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class PostalAddressPacket : AddressPacket
{
    public string AttentionTo { get; set; } = string.Empty;
    public string Street1 { get; set; } = string.Empty;
    public string Street2 { get; set; } = string.Empty;
    public string Street3 { get; set; } = string.Empty;
    public string Street4 { get; set; } = string.Empty;
    public string Street5 { get; set; } = string.Empty;
    public string Street6 { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string Region { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public string County { get; set; } = string.Empty;
    public string Country { get; set; } = string.Empty;
    public List<string> Streets() => new List<string> { Street1, Street2, Street3, Street4, Street5, Street6 }.Trim().WhereIsNotBlank().ToList();
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street1);
    public override bool IsValid() => base.IsValid() && Streets().Any();
    /// <summary>
    /// "Springfield", "IL" and "62704" give "Springfield, IL 62704"; with a blank city the result
    /// is "IL 62704".
    /// </summary>
    public string CityRegionPostalCode() => new[] { City.TrimSafe(), new[] { Region.TrimSafe(), PostalCode.TrimSafe() }.WhereIsNotBlank().JoinSpace().TrimSafe() }.WhereIsNotBlank().Join(", ");

    public static Frame<PostalAddressPacket> Create(string? ParentId, string? ParentType, string AddressId, string? Name, AddressPacketLocation Location, long Index, string AddressString)
    {
        // Blank lines are removed first, so the last non-blank line is the one taken as the city,
        // region and postal code line.
        LinkedList<string> AddressParts = AddressString.SplitLine(StringSplitOptions.RemoveEmptyEntries).ToLinkedList();
        string? CityRegionZip = AddressParts.GetConsumingEnumerableLast().FirstOrDefault();
        bool NoCityRegionZip = CityRegionZip is null;
        string City = "";
        string Region = "";
        string PostalCode = "";
        if (NoCityRegionZip is false)
        {
            // For "Springfield, IL 62704", the first comma part "Springfield" becomes City. The
            // rest is rejoined and split on spaces into "IL" and "62704"; the last word becomes
            // PostalCode, and the remaining words are joined as Region.
            LinkedList<string> CityRegionZipParts = CityRegionZip!.SplitComma(StringSplitOptions.RemoveEmptyEntries).ToLinkedList();
            City = CityRegionZipParts.GetConsumingEnumerableFirst().Coalesce();
            LinkedList<string> StateZipParts = CityRegionZipParts.JoinComma().SplitSpace(StringSplitOptions.RemoveEmptyEntries).ToLinkedList();
            PostalCode = StateZipParts.GetConsumingEnumerableLast().Coalesce();
            Region = StateZipParts.GetConsumingEnumerableFirst().JoinSpace();
        }
        // The lines left after the city line fill the streets in order. A one-line address is
        // taken wholly as the city line and leaves no street, which IsValid rejects.
        string Street1 = AddressParts.GetConsumingEnumerableFirst().Coalesce();
        string Street2 = AddressParts.GetConsumingEnumerableFirst().Coalesce();
        string Street3 = AddressParts.GetConsumingEnumerableFirst().Coalesce();
        string Street4 = AddressParts.GetConsumingEnumerableFirst().Coalesce();
        string Street5 = AddressParts.GetConsumingEnumerableFirst().Coalesce();
        string Street6 = AddressParts.GetConsumingEnumerableFirst().Coalesce();

        // The nested initializer sets properties on the frame's existing Original packet rather
        // than creating a new one.
        Frame<PostalAddressPacket> Response = new()
        {
            Original =
            {
                Id = AddressId,
                City = City ?? string.Empty,
                Region = Region ?? string.Empty,
                PostalCode = PostalCode ?? string.Empty,
                Subject = Name,
                Location = Location,
                DisplayOrder = Index,
                Parent = PolymorphicIds.From(ParentId, ParentType)
            }
        };

        // Empty streets are passed in and then dropped by WithStreets, which repacks the others
        // from Street1 upward before CreateIfValid runs.
        return Response.WithStreets(Street1 ?? string.Empty, Street2 ?? string.Empty, Street3 ?? string.Empty, Street4 ?? string.Empty, Street5 ?? string.Empty, Street6 ?? string.Empty).CreateIfValid();
    }
}
