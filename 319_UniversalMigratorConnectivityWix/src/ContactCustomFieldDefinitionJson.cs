/*
 * Describes a contact custom field by namespace, display name, data type, field type and legacy
 * id, on top of a key base record. The debugger display extends the base one with the data type.
 * The text form, hash, equality and copy constructor each handle the same five string members
 * after delegating to the base. Those four member lists must be kept in step when a property is
 * added.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record ContactCustomFieldDefinitionJson : KeyJsonBase
{
    public string Namespace { get; init; }
    public string DisplayName { get; init; }
    public string DataType { get; init; }
    public string FieldType { get; init; }
    public string LegacyId { get; init; }

    #region Debugging

    /// <summary>
    /// Adds DataType to the Type part of whatever the base builder has already filled in, so a
    /// definition shows its data type in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(DataType)
    ;

    #endregion
    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Namespace = ");
        builder.Append(Namespace);
        builder.Append(", DisplayName = ");
        builder.Append(DisplayName);
        builder.Append(", DataType = ");
        builder.Append(DataType);
        builder.Append(", FieldType = ");
        builder.Append(FieldType);
        builder.Append(", LegacyId = ");
        builder.Append(LegacyId);

        return true;
    }

    #endregion
    #region Conversion

    /// <summary>
    /// Starts from the base hash, then for each string multiplies by -1521134295 and adds that
    /// string's hash. A null string adds 0.
    /// </summary>
    public override int GetHashCode() =>
        ((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Namespace)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DisplayName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DataType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FieldType)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LegacyId);

    public virtual bool Equals(ContactCustomFieldDefinitionJson other) =>
        (object)this == other || base.Equals((KeyJsonBase)other) && EqualityComparer<string>.Default.Equals(Namespace, other.Namespace) && EqualityComparer<string>.Default.Equals(DisplayName, other.DisplayName) && EqualityComparer<string>.Default.Equals(DataType, other.DataType) && EqualityComparer<string>.Default.Equals(FieldType, other.FieldType) && EqualityComparer<string>.Default.Equals(LegacyId, other.LegacyId);

    protected ContactCustomFieldDefinitionJson(ContactCustomFieldDefinitionJson original) : base(original)
    {
        Namespace = original.Namespace;
        DisplayName = original.DisplayName;
        DataType = original.DataType;
        FieldType = original.FieldType;
        LegacyId = original.LegacyId;
    }

    #endregion
}
