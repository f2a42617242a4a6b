/*
 * Records that build request content for a custom field entry. Each GetNextContent override takes
 * its base's content first, then adds its own value. The non-generic level adds Id under
 * assets/custom_field_id, and the generic level adds Value under attributes/value. The sealed
 * variants only fix the value type.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomFieldSubCommand : CommandBase
{
    public Optional<string> Id { get; init; } = new();

    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .AddCustom(Id, ("assets", "custom_field_id"));
}

public abstract record CustomFieldSubCommand<T> : CustomFieldSubCommand
{
    public Optional<T> Value { get; init; } = new();

    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .AddCustom(Value, ("attributes", "value"));
}

public record StringCustomFieldSubCommand : CustomFieldSubCommand<string>;

/// <summary>
/// The integer variant carries a 64-bit long.
/// </summary>
public record IntCustomFieldSubCommand : CustomFieldSubCommand<long>;

public record DecimalCustomFieldSubCommand : CustomFieldSubCommand<decimal>;

public record DoubleCustomFieldSubCommand : CustomFieldSubCommand<double>;

public record BoolCustomFieldSubCommand : CustomFieldSubCommand<bool>;
