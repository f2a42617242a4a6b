/*
 * Record that gives a JSON entity a long identity: GetId returns the required Id, which the
 * debugger display adds to the base Id section and ToString prints last.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record LongJsonBase(
	) : JsonBase<long>, System.IEquatable<LongJsonBase>
{
	public required long Id
	{
		get;
		init;
	}

	public override long GetId(
		) =>
			Id;

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder
		) =>
			base
			.GetDebuggerDisplayBuilder(
				Builder)
			.Id
			.Add(
				Id);

	public override string ToString(
		)
	{
		var builder = new StringBuilder();

		builder.Append($"{nameof(LongJsonBase)} {{");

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
		// The comma is written only when the base printed something, so a base with no members
		// yields "Id = 5" with no leading separator.
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append($"{nameof(Id)} = ");
		builder.Append(Id.ToString());

		return true;
	}
}
