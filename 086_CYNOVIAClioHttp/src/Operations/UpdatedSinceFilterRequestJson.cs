/*
 * Adds an "updated_since" timestamp to the base request content. Unlike the sibling filters it
 * also checks the value, so a null Updated_Since leaves the content without that entry.
 */
using System.Dynamic;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public record UpdatedSinceFilterRequestJson : FilterRequestJson
{
    public required DateTimeOffset? Updated_Since { get; init; }

    protected override ExpandoObject? GetNextContent()
    {
        var Next = base.GetNextContent();
        // When the base content is null, that null is returned as-is, as in the other filters.
        if (Updated_Since is not null && Next is not null)
            Next.AddProperty(Updated_Since, "updated_since");
        return Next;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Updated_Since);
}
