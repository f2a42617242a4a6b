/*
 * Result records for error and delete replies, each with its own debugger display and a ToString
 * that writes "TypeName { members }". The members are written by chaining PrintMembers from the
 * base record to the derived one.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record ErrorResultsJson : JsonBase
{
	public string ErrorMessage { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ErrorMessage);
	}

	public override string ToString()
	{
		var spb = new System.Text.StringBuilder();
		spb.Append($"{nameof(ErrorResultsJson)} {{");

		if (PrintMembers(spb))
		{
			spb.Append(' ');
		}

		spb.Append('}');
		return spb.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder Builder)
	{
		// The ", " separator goes in only when the base wrote something, which the base signals by
		// returning true.
		if (base.PrintMembers(Builder)) Builder.Append(", ");

		Builder.Append($"{nameof(ErrorResultsJson.ErrorMessage)} = {ErrorMessage}");

		// Returning true makes ToString add a space before the closing brace and tells a derived
		// PrintMembers to add its separator.
		return true;
	}
}

public record DeleteResultsJson : ErrorResultsJson
{
	public bool Success { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Status.IsSuccess(this.Success);
	}

	public override string ToString()
	{
		var spb = new System.Text.StringBuilder();
		spb.Append($"{nameof(DeleteResultsJson)} {{");

		if (PrintMembers(spb))
		{
			spb.Append(' ');
		}

		spb.Append('}');
		return spb.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder Builder)
	{
		if (base.PrintMembers(Builder)) Builder.Append(", ");

		// The ErrorResultsJson part always returns true, so this part always follows ", ". For
		// example: ErrorMessage = x, Success = True.
		Builder.Append($"{nameof(DeleteResultsJson.Success)} = {Success.ToString()}");

		return true;
	}
}
