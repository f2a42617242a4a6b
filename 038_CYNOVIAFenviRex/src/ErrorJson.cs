/*
 * Error record read from JSON, with status, code, title and details, all optional strings.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public record ErrorJson
	: JsonRecord
{
	public String? Status { get; init; }
	public String? Code { get; init; }
	public String? Title { get; init; }
	public String? Details { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds Status as the id, Code as the type and Details as the data to the base debugger
		// display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Status)
			.Type.Add(Code)
			.Data.Add(Details)
			;
	}
}
