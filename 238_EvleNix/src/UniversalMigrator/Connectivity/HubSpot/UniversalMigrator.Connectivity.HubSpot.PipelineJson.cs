/*
 * Models a pipeline entry that extends the shared custom-object record with a display order, a
 * label, write permissions and a nullable list of stages. GetHashCode folds each of its own
 * properties into the base hash, and ToString and PrintMembers together render the record as
 * "PipelineJson { ... }" with the base members first. The debugger display reuses the base builder
 * and adds only the label to its Data section.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record PipelineJson : CustomObjectJson
{
    #region Constructor overloads

    public PipelineJson() {}

    #endregion

    #region Properties

    public long DisplayOrder { get; init; }

    public string? Label { get; init; }

    public string? WritePermissions { get; init; }

    /// <summary>
    /// Null when no stage list was set, which is a different value from an empty list. Its hash
    /// follows ImmutableArray equality, which depends on the wrapped array instance rather than on
    /// its elements.
    /// </summary>
    public ImmutableArray<StageJson?>? Stages { get; init; }

    #endregion

    #region Methods (1)

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Label);
    }

    #endregion

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();

            hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DisplayOrder);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Label);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(WritePermissions);
            hashCode = (hashCode * -1521134295) + EqualityComparer<ImmutableArray<StageJson?>?>.Default.GetHashCode(Stages);

            return hashCode;
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(PipelineJson)} {{ ");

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
        builder.Append($", {nameof(Stages)} = {Stages.ToString()}");

        return true;
    }

    #endregion
}
