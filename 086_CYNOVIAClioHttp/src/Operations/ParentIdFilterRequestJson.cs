/*
 * Adds the parent key under "parent_id" to the base request content. Matches checks locally
 * whether an item carries the same parent key.
 */
using System.Dynamic;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public record ParentIdFilterRequestJson<TKey> : FilterRequestJson
{
    public required TKey Parent_Id { get; init; }

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Parent_Id, "parent_id");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Parent_Id);

    /// <summary>
    /// Uses the default comparer for TKey, so two null keys count as equal. Items not implementing
    /// IParent_Id&lt;TKey&gt; never match.
    /// </summary>
    public bool Matches(object? Item)
        => Item is IParent_Id<TKey> I &&
            EqualityComparer<TKey>.Default.Equals(this.Parent_Id, I.Parent_Id)
        ;
}
