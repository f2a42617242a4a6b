/*
 * Models one stage of a pipeline, with its display order, label, write permissions and a nested
 * metadata record. Like the pipeline record, it shows only Label in the debugger display, hashes
 * its own properties on top of the base hash, and prints them after the base members.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record StageJson : CustomObjectJson
{
    #region Constructor overloads

    public StageJson() {}

    #endregion

    #region Properties

    public long DisplayOrder { get; init; }

    public string? Label { get; init; }

    public string? WritePermissions { get; init; }

    /// <summary>
    /// Null when no metadata was supplied. Otherwise the nested record's own GetHashCode and
    /// ToString take part in this record's hash and printed form.
    /// </summary>
    public StageMetadataJson? Metadata { get; init; }

    #endregion

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Label);
    }

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();

            hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DisplayOrder);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Label);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(WritePermissions);
            hashCode = (hashCode * -1521134295) + EqualityComparer<StageMetadataJson?>.Default.GetHashCode(Metadata);

            return hashCode;
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(StageJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(DisplayOrder)} = {DisplayOrder.ToString()}");
        builder.Append($", {nameof(Label)} = {Label}");
        builder.Append($", {nameof(WritePermissions)} = {WritePermissions}");
        // Interpolating Metadata calls StageMetadataJson.ToString, so the nested
        // "StageMetadataJson { ... }" text appears inline. A null value prints nothing.
        builder.Append($", {nameof(Metadata)} = {Metadata}");

        return true;
    }

    #endregion
}
