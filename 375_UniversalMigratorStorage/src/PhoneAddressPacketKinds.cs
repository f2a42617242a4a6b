/*
 * Reads a phone kind from free text by keyword, with a fallback when no keyword matches. Parse
 * tries TryParse, then the given default, then Other; the lower-priority overload is picked only
 * when a caller names defaultValue.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public static class PhoneAddressPacketKinds
{
    /// <summary>
    /// The kinds as callers at another version name them.
    /// </summary>
    public static PhoneAddressPacketKind Sms => PhoneAddressPacketKind.Sms;
    public static PhoneAddressPacketKind Fax => PhoneAddressPacketKind.Fax;
    public static PhoneAddressPacketKind Other => PhoneAddressPacketKind.Other;

    /// <summary>
    /// Parse("fax") gives Fax, while Parse("landline") with no default gives Other.
    /// </summary>
    public static PhoneAddressPacketKind Parse(string Input, PhoneAddressPacketKind? Default = null) => TryParse(Input) ?? Default ?? PhoneAddressPacketKind.Other;

    /// <summary>
    /// As above, for callers that name the fallback <paramref name="defaultValue"/>.
    /// </summary>
    [System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
    public static PhoneAddressPacketKind Parse(string Input, PhoneAddressPacketKind defaultValue) => TryParse(Input) ?? defaultValue;

    public static PhoneAddressPacketKind? TryParse(string Input)
    {
        RegionalizedString Text = Input.AsText();
        // The first matching keyword wins, so "fax/pager" gives Pager. "mobile" and "cell" map to
        // Phone; Sms and Other never come from this method, and text with no keyword gives null.
        return Text.Contains("pager") ? PhoneAddressPacketKind.Pager
            : Text.Contains("fax") ? PhoneAddressPacketKind.Fax
            : Text.Contains("tty") ? PhoneAddressPacketKind.TTY
            : Text.Contains("phone") ? PhoneAddressPacketKind.Phone
            : Text.Contains("mobile") ? PhoneAddressPacketKind.Phone
            : Text.Contains("cell") ? PhoneAddressPacketKind.Phone
            : null;
    }
}
