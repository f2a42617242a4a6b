/*
 * A record holds one optional slug and shows it in the debugger display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record class SlugJson : JsonBase
{
	public string? Slug { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Slug);
}

/// <summary>
/// This type adds no members. Its type argument only records which payload the slug belongs to.
/// </summary>
public record class SlugJson<TJson> : SlugJson;
