/*
 * Base for records linking a tag to a related entity, keyed by a (TagId, RelatedToId) tuple.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal abstract record TagRelatedEntityBase
    : LegacyRecord<(string TagId, string RelatedToId)>
{
    public required string TagId { get; init; }
    public required string RelatedToId { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The postfix values are taken from the Id tuple, not from the TagId and RelatedToId
        // properties.
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Postfix.AddExpression(value: Id.TagId, name: "TagId")
            .Postfix.AddExpression(value: Id.RelatedToId, name: "RelatedToId");
    }
}
