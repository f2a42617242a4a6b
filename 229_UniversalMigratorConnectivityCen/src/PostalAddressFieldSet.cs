namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
///     A Postal Address
/// </summary>
/// <param name="AlternateKey">Alternate Key</param>
/// <param name="Address1">Address 1</param>
/// <param name="Address2">Address 2</param>
/// <param name="Address3">Address 3</param>
/// <param name="City">City</param>
/// <param name="Region">Region</param>
/// <param name="PostalCode">Postal Code</param>
/// <param name="Country">Country</param>
/// <param name="County">County</param>
/// <typeparam name="TField"></typeparam>
/// <typeparam name="TOption"></typeparam>
public record PostalAddressFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
    /// <summary>
    /// All nine slots are required and must be set at creation. Adding a slot here makes every
    /// existing initializer fail to compile until it supplies it.
    /// </summary>
    public required TField AlternateKey { get; init; }
    public required TField Address1 { get; init; }
    public required TField Address2 { get; init; }
    public required TField Address3 { get; init; }
    public required TField City { get; init; }
    public required TField Region { get; init; }
    public required TField PostalCode { get; init; }
    public required TField Country { get; init; }
    public required TField County { get; init; }
}
