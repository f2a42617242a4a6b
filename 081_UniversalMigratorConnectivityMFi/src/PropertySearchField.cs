/*
 * A field that names a property by numeric id: 42 gives "Property42", and the debugger display
 * shows "PropertyId = 42".
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record PropertySearchField
    : DisplayRecord, ISearchField
{
    public required long PropertyId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add($"PropertyId = {PropertyId}");
    }

    public string GetName()
    {
        return $"Property{this.PropertyId}";
    }
}
