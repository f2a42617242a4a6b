/*
 * Holds one field value read from JSON and exposes its FieldId as the IHasId id; the debugger
 * display adds DisplayValue only when it differs from DataValue.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record FieldInstanceJson : JsonBase, IHasId<string>
{
    public long ItemType { get; init; } = 0;

    public string FieldId { get; init; } = string.Empty;

    public string DataValue { get; init; } = string.Empty;

    public string DisplayValue { get; init; } = string.Empty;

    public bool IsUTC { get; init; } = false;

    public long LookupType { get; init; } = 0;

    string IHasId<string>.Id => FieldId;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(FieldId)
        .Data.Add(DataValue)
        .Postfix.If(DisplayValue != DataValue).Add(DisplayValue);
}
