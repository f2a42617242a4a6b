/*
 * Error part of an operation result: a numeric code, an optional message, and details kept as raw
 * JSON.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Google.Endpoints;

public record OperationJsonError : JsonRecord
{
	public long Code
	{
		get;
		init;
	}

	public string? Message
	{
		get;
		init;
	}

	public JsonElement? Details
	{
		get;
		init;
	}

	/// <summary>
	/// Debugger display shows Code as the id and Message as data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Id.Add( Code ).Data.Add( Message );
}
