/*
 * Record that gives a JSON entity a Guid identity: GetId returns the required Guid, and both the
 * debugger display and ToString add it after whatever the base type contributes.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record GuidJsonBase(
	) : JsonBase<Guid>, System.IEquatable<GuidJsonBase>
{
	public required Guid Guid
	{
		get;
		init;
	}

	public override Guid GetId(
		) =>
			Guid;

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder
		) =>
			base
			.GetDebuggerDisplayBuilder(
				Builder)
			.Id
			.Add(
				Guid);

	public override string ToString(
		)
	{
		var builder = new StringBuilder();

		builder.Append($"{nameof(GuidJsonBase)} {{");

		// PrintMembers here always returns true, so the text always ends with a space before the
		// brace, as in "GuidJsonBase { Guid = ... }".
		if(PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(
		StringBuilder builder
		)
	{
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append($"{nameof(Guid)} = ");
		builder.Append(Guid.ToString());

		return true;
	}
}
