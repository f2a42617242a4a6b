/*
 * Immutable record for the overall result of an operation: a success flag, message text, an error
 * number and lists of validation failures and error strings. ToString prints each of these in
 * declaration order after the base members.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record ResponseJson : JsonRecord, System.IEquatable<ResponseJson>
{
	public required bool Success
	{
		get;
		init;
	}

	public required string Message
	{
		get;
		init;
	}

	public required string ErrorMessage
	{
		get;
		init;
	}

	public required long ErrorNumber
	{
		get;
		init;
	}

	/// <summary>
	/// The collection-expression default leaves this list empty rather than null when an
	/// initializer omits it, and Errors below works the same way.
	/// </summary>
	public ImmutableList<ResponseExceptionJson> FailedValidations
	{
		get;
		init;
	} =
		[];

	public ImmutableList<string> Errors
	{
		get;
		init;
	} =
		[];

	public override string ToString(
		)
	{
		var builder = new StringBuilder();

		builder.Append($"{nameof(ResponseJson)} {{");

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
		// Same separator rule as the other records: ", " is written only when the base printed
		// something.
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append($"{nameof(Success)} = ");
		builder.Append(Success.ToString());
		builder.Append($", {nameof(Message)} = ");
		builder.Append(Message);
		builder.Append($", {nameof(ErrorMessage)} = ");
		builder.Append(ErrorMessage);
		builder.Append($", {nameof(ErrorNumber)} = ");
		builder.Append(ErrorNumber.ToString());
		builder.Append($", {nameof(FailedValidations)} = ");
		builder.Append(FailedValidations);
		builder.Append($", {nameof(Errors)} = ");
		builder.Append(Errors);

		return true;
	}
}
