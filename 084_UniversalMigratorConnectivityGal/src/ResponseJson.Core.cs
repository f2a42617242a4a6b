/*
 * Carries a result error and message, with a debugger display that always shows the error and
 * sometimes the message.
 */
using static System.String;

namespace UniversalMigrator.Connectivity.Galnonix;

public partial record ResponseJson : DisplayRecord
{
	public required string ResultError { get; init; } = Empty;
	public required string ResultMessage { get; init; } = Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Prefix.Add(ResultError)
		.If(ResultError.IsNotBlank() && !ResultError.AsText().Equals([V1Api.Null]), Then => Then.Prefix
		.Add(ResultMessage));

	public ResponseJson() => (ResultError, ResultMessage) = (Empty, Empty);
}
