/*
 * Combines several request pieces into one by concatenating the argument pairs each child
 * produces, without looking inside them.
 */
using global::System.Collections.Generic;
using global::System.Text;
using global::System.Collections.Immutable;
using global::System.Linq;
using global::System.IO;

namespace UniversalMigrator.Connectivity.IManageWork;

public record ArgRequest_Aggregate : ArgRequest
{
	readonly ImmutableArray<ArgRequest>? children;

	public ImmutableArray<ArgRequest>? Children
	{
		get => children;
		init => children = value;
	}

	public override List<(string Element, string Value)> GetArgs()
	{
		var args = new List<(string Element, string Value)>();
		// Pairs are appended in child order, and duplicate elements from different children are
		// kept rather than merged.
		args.AddRange(
			Children.EmptyIfNull()
			.SelectMany(x => x.GetArgs()));
		return args;
	}
}
