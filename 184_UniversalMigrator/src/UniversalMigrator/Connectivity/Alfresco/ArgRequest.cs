/*
 * Request arguments as key and value pairs. Each subclass supplies its own pairs through GetArgs.
 * EmptyArgRequest supplies none. Both ToString overrides write the type name before the record
 * members.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.Alfresco;

public abstract record ArgRequest : DisplayRecord
{
	public abstract IEnumerable<(string Key, string Value)> GetArgs();
	public override string ToString()
    {
		var builder = new StringBuilder();
		builder.Append("ArgRequest");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
}

public sealed record EmptyArgRequest : ArgRequest
{
	public override IEnumerable<(string Key, string Value)> GetArgs()
	{
		// Yields no pairs, so a caller that enumerates the arguments adds nothing for this
		// request.
		yield break;
	}

	public override string ToString()
    {
		var builder = new StringBuilder();
		builder.Append("EmptyArgRequest");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
}
