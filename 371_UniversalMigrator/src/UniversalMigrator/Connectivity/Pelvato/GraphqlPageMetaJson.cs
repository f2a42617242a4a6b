/*
 * Carries the paging flag More as an immutable record that is compared and hashed together with
 * the base JsonRecord members. GraphqlPageItemJson reads More through its Meta property for its
 * debugger display.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;
public record GraphqlPageMetaJson
	: JsonRecord
	, IEquatable<GraphqlPageMetaJson>
{
	// Properties
	private readonly bool more;

	protected override Type EqualityContract =>
		typeof(GraphqlPageMetaJson);

	public bool More
	{
		get => more;
		init => more = value;
	}

	/// <summary>
	/// Adds More to whatever the base display builder already holds and returns the builder so
	/// calls can be chained.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.AddExpression(More, nameof(More));

	public override string ToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("GraphqlPageMetaJson");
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
			nameof(More) + " = "
		);
		// bool.ToString writes "True" or "False", so when the base prints nothing the text reads,
		// for example, "GraphqlPageMetaJson { More = True }".
		builder.Append(More.ToString());
		return true;
	}

	public override int GetHashCode() =>
		base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(more);

	public virtual bool Equals(
		GraphqlPageMetaJson? other
	) => (object)this == other ||
		base.Equals(other) &&
		System.Collections.Generic.EqualityComparer<bool>.Default.Equals(more, other.more);

	protected GraphqlPageMetaJson(GraphqlPageMetaJson original)
		: base(original)
	{
		more = original.more;
	}

	public GraphqlPageMetaJson()
	{
	}
}
