/*
 * Checks locally whether an item's name equals Query, comparing the trimmed Query with the trimmed
 * name. Items that are not IName never match.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public record NameFilterRequestJson : QueryFilterRequestJson
{
    public bool Matches(object? Item)
        => Matches(Item as IName);

    public bool Matches(IName? Item)
        => Item is not null && this.Matches(Item.Name);

    public bool Matches(string? Value)
        => Query.Trim().AsText().Equals(Value?.Trim());
}
