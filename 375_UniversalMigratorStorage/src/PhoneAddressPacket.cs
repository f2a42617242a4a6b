/*
 * An address packet for phone numbers with a kind, a country code, a number and an extension; it
 * is valid when either the number or the extension is not blank.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class PhoneAddressPacket : AddressPacket, IKind<PhoneAddressPacketKind>
{
    public PhoneAddressPacketKind Kind { get; set; }
    public string CountryCode { get; set; } = string.Empty;
    public string PhoneNumber { get; set; } = string.Empty;
    public string Extension { get; set; } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind).Data.Add(PhoneNumber);
    public override bool IsValid() => base.IsValid() && (PhoneNumber.IsNotBlank() || Extension.IsNotBlank());
    /// <summary>
    /// Trims both parts, drops the blank ones and joins the rest with " X ": " 555-0100 " and "12"
    /// give "555-0100 X 12", and a blank extension gives "555-0100".
    /// </summary>
    public string PhoneAndExtension() => new[] { PhoneNumber, Extension }.Select(x => new { v = x.TrimSafe() }).Where(a => a.v.IsNotBlank()).Select(a => a.v).Join(" X ");
}
