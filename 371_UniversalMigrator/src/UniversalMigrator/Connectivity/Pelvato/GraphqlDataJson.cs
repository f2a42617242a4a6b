/*
 * Holds one generic Data value as an immutable record with value semantics. Two instances are
 * equal when the base JsonRecord members match and Data matches under the default comparer for
 * TJson, and the hash is built from the same values. ToString and PrintMembers render text such as
 * "GraphqlDataJson { Data = x }".
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;
public record GraphqlDataJson<TJson>
	: JsonRecord
	, System.IEquatable<GraphqlDataJson<TJson>>
{
	// Properties
	private readonly TJson data;

	/// <summary>
	/// Returns the closed generic type, so GraphqlDataJson&lt;int&gt; and
	/// GraphqlDataJson&lt;string&gt; report different contracts.
	/// </summary>
	protected override Type EqualityContract =>
		typeof(GraphqlDataJson<TJson>);

	public TJson Data
	{
		get => data;
		init => data = value;
	}

	public override string ToString()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("GraphqlDataJson");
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
		builder.Append((object?)Data);
		return true;
	}

	/// <summary>
	/// Multiplies the base hash by -1521134295 and adds the hash of Data; a null Data adds 0
	/// through the default comparer.
	/// </summary>
	public override int GetHashCode() =>
		base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<TJson>.Default.GetHashCode(data);

	public virtual bool Equals(
		GraphqlDataJson<TJson>? other
	) => (object)this == other ||
		base.Equals(other) &&
		System.Collections.Generic.EqualityComparer<TJson>.Default.Equals(data, other.data);

	protected GraphqlDataJson(GraphqlDataJson<TJson> original)
		: base(original)
	{
		data = original.data;
	}

	public GraphqlDataJson()
	{
	}
}
