/*
 * Holds one contact category record in init-only nullable strings, showing its category name as
 * debugger display data.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactCategoryJson: JsonBase<string>
{
    public string? CategoryCode { get; init; }

    public string? CategoryName { get; init; }

    public string? Remarks { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(CategoryName);
    }
}
