/*
 * Records that hold the fields of an error response body, with a nested record for the reported
 * exception, and each record shows its message in the debugger view.
 */
using System.Text.Json;
namespace UniversalMigrator.Connectivity.MFiles.Endpoints;

public record ErrorResponseJson : JsonRecord
{
    public ErrorResponseJsonException? Exception { get; init; }

	public string? ExceptionName { get; init; }

    public string? Message { get; init; }

    public bool IsLoggedToApplication { get; init; }

    public bool IsLoggedToVault { get; init; }

    public string? Method { get; init; }

    public string? Stack { get; init; }

    public string? Url { get; init; }

    public long Status { get; init; }
		
	/// <summary>
	/// Only Message goes into the debugger view, so Exception, Status, Url and the logging flags
	/// stay out of it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder (Builder)
		.Data.Add (Message);
}

public record ErrorResponseJsonException : JsonRecord
{
    public string? Name { get; init; }

    public string? Message { get; init; }

	/// <summary>
	/// Name fills the type part of the display and Message fills the data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder (Builder)
		.Type.Add (Name)
		.Data.Add (Message);
}
