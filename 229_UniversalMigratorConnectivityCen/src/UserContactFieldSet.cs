namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
///     A User contact.
/// </summary>
/// <typeparam name="TField"></typeparam>
/// <typeparam name="TOption"></typeparam>
public record UserContactFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
}
