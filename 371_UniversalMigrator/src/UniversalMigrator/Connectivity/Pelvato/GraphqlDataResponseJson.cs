/*
 * Specializes the generic GraphQL response record to a GraphqlDataJson payload and adds no members
 * of its own. EqualityContract and the ToString prefix name this exact type, while hashing, member
 * printing and field comparison all come from GraphqlResponseJson.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;
public record GraphqlDataResponseJson<TJson>
	: GraphqlResponseJson<GraphqlDataJson<TJson>>
	, IEquatable<GraphqlDataResponseJson<TJson>>
{
	protected override Type EqualityContract =>
		typeof(GraphqlDataResponseJson<TJson>);

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append("GraphqlDataResponseJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	public override int GetHashCode() =>
		base.GetHashCode();

	/// <summary>
	/// Reference equality returns early, before the base compares members.
	/// </summary>
	public virtual bool Equals(
		GraphqlDataResponseJson<TJson>? other
	) => (object)this == other ||
		base.Equals(other);

	protected GraphqlDataResponseJson(GraphqlDataResponseJson<TJson> original)
		: base(original)
	{
	}

	public GraphqlDataResponseJson()
	{
	}
}
