/*
 * Wraps a single GraphqlPageItemJson under a Page property, forming the payload type of
 * GraphqlPageResponseJson. Equality and hashing combine the base members with Page, which in turn
 * compares its items, meta and total. Two wrappers are therefore equal only when their whole pages
 * match.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;
public record GraphqlPageJson<TJson>
	: JsonRecord
	, IEquatable<GraphqlPageJson<TJson>>
{
	// Properties
	private readonly GraphqlPageItemJson<TJson> page;

	protected override Type EqualityContract =>
		typeof(GraphqlPageJson<TJson>);

	public GraphqlPageItemJson<TJson> Page
	{
		get => page;
		init => page = value;
	}

	public override string ToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("GraphqlPageJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(
			nameof(Page) + " = "
		);
		// The object cast makes Append call Page.ToString, which nests the item record's own
		// "GraphqlPageItemJson { ... }" text; a null Page appends nothing.
		builder.Append((object?)Page);
		return true;
	}

	public override int GetHashCode() =>
		base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<GraphqlPageItemJson<TJson>>.Default.GetHashCode(page);

	public virtual bool Equals(
		GraphqlPageJson<TJson>? other
	) => (object)this == other ||
		base.Equals(other) &&
		System.Collections.Generic.EqualityComparer<GraphqlPageItemJson<TJson>>.Default.Equals(page, other.page);

	protected GraphqlPageJson(GraphqlPageJson<TJson> original)
		: base(original)
	{
		page = original.page;
	}

	public GraphqlPageJson()
	{
	}
}
