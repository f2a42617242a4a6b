/*
 * Holds one property definition as the endpoint's list call deserializes it from the vault, with
 * every field required and init-only so each value must be set when an instance is created. The
 * debugger summary shows only the data type and name. ToString and PrintMembers spell out every
 * field in declaration order, giving text shaped like "PropertyDefinition { ..., AllObjectTypes =
 * False, ..., ContentType = ... }".
 */
using System.Text;

namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
///     Represent a Property Definition entity in M-Files
/// </summary>
public record PropertyDefinitionJson : JsonRecord<long>
{
    /// <summary>
    ///     Is this Property Definition to be used as a property on any Object Type?
    /// </summary>
    public required bool AllObjectTypes { get; init; }

    /// <summary>
    /// HasObjectType compares against this value only when AllObjectTypes is false; otherwise any
    /// object type matches.
    /// </summary>
    public required long ObjectType { get; init; }

    public required bool BasedOnValueList { get; init; }

    public required string Guid { get; init; }

    public required string Name { get; init; }

    public required bool SortAscending { get; init; }

    public required int UpdateType { get; init; }

    public required int ValueListSortingType { get; init; }

    public required bool IsOwnerPropertyDef { get; init; }

    public required int SortingType { get; init; }

    public required string AutomaticValue { get; init; }

    public required AutomaticValueType? AutomaticValueType { get; init; }

    public required DataType DataType { get; init; }

    public required long DependencyPd { get; init; }

    public required DependencyRelation DependencyRelation { get; init; }

    public required bool Predefined { get; init; }

    public required long ValueList { get; init; }

    public required bool ThisIsDefaultPd { get; init; }

    public required bool ThisIsOwnerPd { get; init; }

    public required ContentType ContentType { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
           .Type.Add(DataType)
           .Data.Add(Name);

    /// <inheritdoc />
    public override string ToString()
    {
        // Replaces the default record text with the name PropertyDefinition, without the Json
        // suffix, wrapped around the member list.
        var builder = new StringBuilder();
        builder.Append(@"PropertyDefinition");
        builder.Append(@" { ");
        // PrintMembers here always returns true, so a space always separates the last member from
        // the closing brace.
        if (PrintMembers(builder))
            builder.Append(@" ");
        builder.Append(@"}");
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, and a comma is added only when the base wrote any.
        if (base.PrintMembers(builder))
            builder.Append(@", ");
        builder.Append(@"AllObjectTypes");
        builder.Append(@" = ");
        builder.Append(AllObjectTypes.ToString());
        builder.Append(@", ");
        builder.Append(@"ObjectType");
        builder.Append(@" = ");
        builder.Append(ObjectType.ToString());
        builder.Append(@", ");
        builder.Append(@"BasedOnValueList");
        builder.Append(@" = ");
        builder.Append(BasedOnValueList.ToString());
        builder.Append(@", ");
        builder.Append(@"Guid");
        builder.Append(@" = ");
        // Strings are appended as they are, unquoted, and a null string adds nothing after the
        // equals sign.
        builder.Append(Guid);
        builder.Append(@", ");
        builder.Append(@"Name");
        builder.Append(@" = ");
        builder.Append(Name);
        builder.Append(@", ");
        builder.Append(@"SortAscending");
        builder.Append(@" = ");
        builder.Append(SortAscending.ToString());
        builder.Append(@", ");
        builder.Append(@"UpdateType");
        builder.Append(@" = ");
        builder.Append(UpdateType.ToString());
        builder.Append(@", ");
        builder.Append(@"ValueListSortingType");
        builder.Append(@" = ");
        builder.Append(ValueListSortingType.ToString());
        builder.Append(@", ");
        builder.Append(@"IsOwnerPropertyDef");
        builder.Append(@" = ");
        builder.Append(IsOwnerPropertyDef.ToString());
        builder.Append(@", ");
        builder.Append(@"SortingType");
        builder.Append(@" = ");
        builder.Append(SortingType.ToString());
        builder.Append(@", ");
        builder.Append(@"AutomaticValue");
        builder.Append(@" = ");
        builder.Append(AutomaticValue);
        builder.Append(@", ");
        builder.Append(@"AutomaticValueType");
        builder.Append(@" = ");
        // This is the only nullable field; calling ToString on it with no value yields an empty
        // string, so the entry reads "AutomaticValueType = " with nothing after it.
        builder.Append(AutomaticValueType.ToString());
        builder.Append(@", ");
        builder.Append(@"DataType");
        builder.Append(@" = ");
        builder.Append(DataType.ToString());
        builder.Append(@", ");
        // The label spells PD in capitals, unlike the DependencyPd property name, so the printed
        // text differs from the member name.
        builder.Append(@"DependencyPD");
        builder.Append(@" = ");
        builder.Append(DependencyPd.ToString());
        builder.Append(@", ");
        builder.Append(@"DependencyRelation");
        builder.Append(@" = ");
        builder.Append(DependencyRelation.ToString());
        builder.Append(@", ");
        builder.Append(@"Predefined");
        builder.Append(@" = ");
        builder.Append(Predefined.ToString());
        builder.Append(@", ");
        builder.Append(@"ValueList");
        builder.Append(@" = ");
        builder.Append(ValueList.ToString());
        builder.Append(@", ");
        // Same capital PD labelling as above, here for ThisIsDefaultPd and next for ThisIsOwnerPd.
        builder.Append(@"ThisIsDefaultPD");
        builder.Append(@" = ");
        builder.Append(ThisIsDefaultPd.ToString());
        builder.Append(@", ");
        builder.Append(@"ThisIsOwnerPD");
        builder.Append(@" = ");
        builder.Append(ThisIsOwnerPd.ToString());
        builder.Append(@", ");
        builder.Append(@"ContentType");
        builder.Append(@" = ");
        // ContentType closes the list with no trailing comma, so a field printed after it needs
        // its own leading comma.
        builder.Append(ContentType.ToString());
        // Always true, since this level always writes members, which tells ToString to add the
        // trailing space.
        return true;
    }
}
