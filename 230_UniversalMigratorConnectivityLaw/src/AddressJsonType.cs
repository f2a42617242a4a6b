namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// Explicit numbers keep each kind's value fixed if members are reordered.
/// </summary>
public enum AddressJsonType {
    Unknown = default,
    Work = 1,
    Home = 2,
    Billing = 3,
    Other = 4,
    // Types that callers name and the list above lacks.
    Physical,
    Mailing,
    Shipping,
    Security,
}
