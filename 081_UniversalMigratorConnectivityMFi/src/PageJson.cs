/*
 * Generic record for one page of a paged result, holding its items and a flag for whether more
 * results follow.
 */
using System.Text.Json;
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.MFiles;

public record PageJson<T> : JsonRecord
{
	public ImmutableArray<T>? Items 
	{
        get;
        init;
    }

    public bool MoreResults 
	{
        get; 
        init; 
	}

	/// <summary>
	/// The debugger view shows a count of Items, not the items themselves.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder (Builder)
		.Data.AddCount (Items, nameof (Items));
}
