/*
 * Results record with no members of its own; its text names this type, while member printing,
 * hashing and equality defer to AgentResults.
 */
using System.Text;

namespace UniversalMigrator.Agents;
public record ConcurrentInjectorAgentResults : AgentResults
{
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("ConcurrentInjectorAgentResults");
		builder.Append(" { ");
		// The space before the closing brace appears only when the base printed members.
		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
	public virtual bool Equals(ConcurrentInjectorAgentResults? other)
	{
		return ReferenceEquals(this, other) || base.Equals(other);
	}
}
