/*
 * Models an operation result read from JSON, taking its id from the name property and leaving
 * metadata and response as unparsed JSON.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Google.Endpoints;

public record OperationJson : JsonRecord<string>
{
	[JsonPropertyName( "name" )]
	public
	override string Id
	{
		get;
		init;
	}

	/// <summary>
	/// ApiClientExtensions and OperationItemEndpoint stop waiting only once this is true.
	/// </summary>
	public bool Done
	{
		get;
		init;
	}

	public OperationJsonError? Error
	{
		get;
		init;
	}

	public JsonElement? MetaData
	{
		get;
		init;
	}

	public JsonElement? Response
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Status.IsComplete( Done );
}
