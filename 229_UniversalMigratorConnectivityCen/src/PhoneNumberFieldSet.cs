namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
///     A Phone Number
/// </summary>
/// <param name="AlternateKey">Alternate Key</param>
/// <param name="Description">Description</param>
/// <param name="Country">Country</param>
/// <param name="Extension">Extension</param>
/// <param name="Phone">Phone</param>
/// <param name="Value">Value</param>
/// <typeparam name="TField"></typeparam>
/// <typeparam name="TOption"></typeparam>
public record PhoneNumberFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
    /// <summary>
    /// All six slots are required and must be set when the record is created. This record does not
    /// override ToList.
    /// </summary>
    public required TField AlternateKey { get; init; }
    public required TField Description { get; init; }
    public required TField Country { get; init; }
    public required TField Extension { get; init; }
    public required TField Phone { get; init; }
    public required TField Value { get; init; }
}
