/*
 * Models one page of results: an optional array of TJson items, a GraphqlPageMetaJson in Meta that
 * carries the More flag, and a Total count. Equality and hashing cover all three fields after the
 * base members. The debugger display adds the item count, Total and Meta.More to what the base
 * display holds.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;
public record GraphqlPageItemJson<TJson>
	: JsonRecord
	, IEquatable<GraphqlPageItemJson<TJson>>
{
	// Properties
	private readonly ImmutableArray<TJson>? data;
	private readonly GraphqlPageMetaJson meta;
	private readonly long total;

	protected override Type EqualityContract =>
		typeof(GraphqlPageItemJson<TJson>);

	/// <summary>
	/// Null and an empty array are different values here, and Equals treats them as unequal.
	/// </summary>
	public ImmutableArray<TJson>? Data
	{
		get => data;
		init => data = value;
	}

	public GraphqlPageMetaJson Meta
	{
		get => meta;
		init => meta = value;
	}

	public long Total
	{
		get => total;
		init => total = value;
	}

	/// <summary>
	/// Meta?.More yields null instead of throwing when Meta is null, so a page without meta still
	/// displays.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddCount(Data, nameof(Data))
		.Postfix.AddExpression(Total, nameof(Total))
		.Status.AddExpression(Meta?.More, nameof(Meta) + "." + nameof(GraphqlPageMetaJson.More));

	public override string ToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("GraphqlPageItemJson");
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
			 nameof(Data) + " = "
		);
		// Data is a nullable struct, so when it has no value ToString gives an empty string
		// instead of throwing.
		builder.Append(Data.ToString());
		builder.Append(
			 ", " + nameof(Meta) + " = "
		);
		builder.Append((object?)Meta);
		builder.Append(
			 ", " + nameof(Total) + " = "
		);
		builder.Append(Total.ToString());
		return true;
	}

	/// <summary>
	/// Folds each field into a running hash, ((base*k + Data)*k + Meta)*k + Total with k =
	/// -1521134295; null Data or Meta adds 0.
	/// </summary>
	public override int GetHashCode() =>
		((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<ImmutableArray<TJson>?>.Default.GetHashCode(data)) * -1521134295 + System.Collections.Generic.EqualityComparer<GraphqlPageMetaJson>.Default.GetHashCode(meta)) * -1521134295 + System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(total);

	public virtual bool Equals(
		GraphqlPageItemJson<TJson>? other
	) => (object)this == other ||
		base.Equals(other) &&
		System.Collections.Generic.EqualityComparer<ImmutableArray<TJson>?>.Default.Equals(data, other.data) &&
		System.Collections.Generic.EqualityComparer<GraphqlPageMetaJson>.Default.Equals(meta, other.meta) &&
		System.Collections.Generic.EqualityComparer<long>.Default.Equals(total, other.total);

	protected GraphqlPageItemJson(GraphqlPageItemJson<TJson> original)
		: base(original)
	{
		data = original.data;
		meta = original.meta;
		total = original.total;
	}

	public GraphqlPageItemJson()
	{
	}
}
