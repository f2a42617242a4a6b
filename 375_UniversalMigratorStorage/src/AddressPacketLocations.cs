#nullable enable
namespace UniversalMigrator.Storage;

public static class AddressPacketLocations
{
    /// <summary>
    /// The locations as callers at another version name them; Neither is an address that is
    /// neither home nor work, whose location is not given.
    /// </summary>
    public static AddressPacketLocation Home => AddressPacketLocation.Home;
    public static AddressPacketLocation Work => AddressPacketLocation.Work;
    public static AddressPacketLocation Mobile => AddressPacketLocation.Mobile;
    public static AddressPacketLocation Other => AddressPacketLocation.Other;
    public static AddressPacketLocation Neither => AddressPacketLocation.Unknown;

    /// <summary>
    /// The default address kinds, as subject and location, that callers at another version take
    /// the first of. Their subjects are hidden texts that are not in this repository, so the one
    /// entry has an empty subject (which parses as Other).
    /// </summary>
    public static IReadOnlyList<(string Subject, AddressPacketLocation Location)> Nlfs { get; } = [(string.Empty, AddressPacketLocation.Other)];

    /// <summary>
    /// A label counts as primary when it mentions "main" or "office", so "Main Office" and "office
    /// 2" both qualify.
    /// </summary>
    public static bool IsPrimary(string Input)
    {
        RegionalizedString Text = Input.AsText();
        return Text.Contains("main") || Text.Contains("office");
    }

    /// <summary>
    /// Falls back to the caller's default, then Other, so this never returns null.
    /// </summary>
    public static AddressPacketLocation Parse(string Input, AddressPacketLocation? Default = null) => TryParse(Input) ?? Default ?? AddressPacketLocation.Other;

    /// <summary>
    /// As above, for callers that name the fallback <paramref name="defaultValue"/>.
    /// </summary>
    [System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
    public static AddressPacketLocation Parse(string Input, AddressPacketLocation defaultValue) => TryParse(Input) ?? defaultValue;

    /// <summary>
    /// Substring checks run top to bottom and the first hit wins, so "home office" becomes Work.
    /// Put more specific words above general ones.
    /// </summary>
    public static AddressPacketLocation? TryParse(string Input)
    {
        RegionalizedString Text = Input.AsText();
        return Text.Contains("work") ? AddressPacketLocation.Work
            : Text.Contains("office") ? AddressPacketLocation.Work
            : Text.Contains("branch") ? AddressPacketLocation.Work
            : Text.Contains("employee") ? AddressPacketLocation.Work
            : Text.Contains("default") ? AddressPacketLocation.Work
            : Text.Contains("mobile") ? AddressPacketLocation.Mobile
            : Text.Contains("cell") ? AddressPacketLocation.Mobile
            : Text.Contains("mobile") ? AddressPacketLocation.Mobile
            : Text.Contains("pager") ? AddressPacketLocation.Mobile
            : Text.Contains("billing") ? AddressPacketLocation.Billing
            : Text.Contains("invoice") ? AddressPacketLocation.Billing
            : Text.Contains("home") ? AddressPacketLocation.Home
            : Text.Contains("personal") ? AddressPacketLocation.Home
            : Text.Contains("misc") ? AddressPacketLocation.Other
            : null;
    }
}
