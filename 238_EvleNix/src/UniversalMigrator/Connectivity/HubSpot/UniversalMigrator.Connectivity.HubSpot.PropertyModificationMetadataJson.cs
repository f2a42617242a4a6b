/*
 * Holds three flags that say whether a property can be archived and whether its definition or its
 * value is read-only. Hashing starts from the base hash and mixes in each flag in declaration
 * order, and PrintMembers writes the flags after any base members.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record PropertyModificationMetadataJson : DisplayRecord
{
    #region Properties

    public bool Archivable { get; init; }

    public bool ReadOnlyDefinition { get; init; }

    public bool ReadOnlyValue { get; init; }

    #endregion

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();

            // Each step multiplies the running hash by a fixed constant and adds the next field's
            // hash. The unchecked block lets the product wrap on overflow instead of throwing.
            hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Archivable);
            hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(ReadOnlyDefinition);
            hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(ReadOnlyValue);

            return hashCode;
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(PropertyModificationMetadataJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();

    }

    /// <summary>
    /// Always returns true, so ToString puts a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Archivable)} = {Archivable.ToString()}");
        builder.Append($", {nameof(ReadOnlyDefinition)} = {ReadOnlyDefinition.ToString()}");
        builder.Append($", {nameof(ReadOnlyValue)} = {ReadOnlyValue.ToString()}");

        return true;
    }

    #endregion
}
