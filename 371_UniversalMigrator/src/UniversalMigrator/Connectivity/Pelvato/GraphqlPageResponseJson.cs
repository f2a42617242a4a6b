/*
 * Specializes the generic GraphQL response record to a GraphqlPageJson payload, so a page response
 * nests as response, then Page, then Data, Meta and Total. It adds no fields; hashing, member
 * printing and field comparison all defer to GraphqlResponseJson.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;
public record GraphqlPageResponseJson<TJson>
	: GraphqlResponseJson<GraphqlPageJson<TJson>>
	, IEquatable<GraphqlPageResponseJson<TJson>>
{
	/// <summary>
	/// Returns this closed type instead of the base's, which keeps it distinct from other
	/// GraphqlResponseJson specializations.
	/// </summary>
	protected override Type EqualityContract =>
		typeof(GraphqlPageResponseJson<TJson>);

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append("GraphqlPageResponseJson");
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

	public virtual bool Equals(
		GraphqlPageResponseJson<TJson>? other
	) => (object)this == other ||
		base.Equals(other);

	protected GraphqlPageResponseJson(GraphqlPageResponseJson<TJson> original)
		: base(original)
	{
	}

	public GraphqlPageResponseJson()
	{
	}
}
