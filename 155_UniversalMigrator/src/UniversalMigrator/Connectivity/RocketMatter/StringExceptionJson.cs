/*
 * Immutable record for one character-pattern check that holds a Regex string, a message and a
 * ShouldMatch flag. ResponseExceptionJson collects these in FailedCharacterValidations.
 */
using System;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record StringExceptionJson(
	) : JsonRecord, System.IEquatable<StringExceptionJson>
{
	public required bool ShouldMatch
	{
		get;
		init;
	}

	public required string Message
	{
		get;
		init;
	}

	public required string Regex
	{
		get;
		init;
	}

	/// <summary>
	/// The debugger display puts Message in the Data section and then Regex in the Postfix section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder
		) =>
			base
			.GetDebuggerDisplayBuilder(
				Builder)
			.Data
			.Add(
				Message)
			.Postfix
			.Add(
				Regex);

	public override string ToString(
		)
	{
		var builder = new StringBuilder();

		builder.Append($"{nameof(StringExceptionJson)} {{");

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

		// Regex is appended as raw text, with no escaping.
		builder.Append($"{nameof(ShouldMatch)} = ");
		builder.Append(ShouldMatch.ToString());
		builder.Append($", {nameof(Message)} = ");
		builder.Append(Message);
		builder.Append($", {nameof(Regex)} = ");
		builder.Append(Regex);

		return true;
	}
}
