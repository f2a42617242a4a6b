namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Field names for a source e-mail address record. TField names a field to read and TOption is an
/// option value type. This set declares no ToList override, so field checking uses only the base
/// list.
/// </summary>
public record EmailAddressFieldSet<TField, TOption> : FieldSet<TField, TOption> where TOption : notnull where TField : notnull
{
    /// <summary>
    /// This is a read-only field.
    /// 
    /// If you include it on an Update or Create request, this field will be ignored.
    /// 
    /// </summary>
    public required TField AlternateKey { get; init; }

    /// <summary>
    /// The e-mail address of the record.
    /// 
    /// </summary>
    public required TField EmailAddress { get; init; }

    /// <summary>
    /// This field is currently unused for emails, but will be added when they're exposed in the GDP
    /// 
    /// </summary>
    public required TField Description { get; init; }

}
