/*
 * Holds the context for one WorkDrive item as it moves between agents: the API client, the owning
 * user and ID, the folder path, the object path, the item's content and its parent. WithError
 * makes a copy whose Content is the exception, so a failure travels on in the item's place.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Zoho;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

internal record DocumentFileContext
	: DisplayRecord
{
	/// <summary>
	/// The client is left out of JSON output, so serializing a context writes only the item data.
	/// </summary>
	[JsonIgnore]
	public WorkDriveApiClient ApiClient
	{
		get;
		init;
	}

	public DocumentFileContext(WorkDriveApiClient ApiClient)
	{
		this.ApiClient = ApiClient;
	}

	public required UserJson User
	{
		get;
		init;
	}

	public required string UserId
	{
		get;
		init;
	}

	public required ImmutableArray<string> FolderPath
	{
		get;
		init;
	}

	public required ImmutableArray<object> ObjectPath
	{
		get;
		init;
	}

	public required object Content
	{
		get;
		init;
	}

	public required object Parent
	{
		get;
		init;
	}

	/// <summary>
	/// The debugger line shows the runtime type of Content and the joined folder path, or no type
	/// when Content is null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Content?.GetType()?.GetFriendlyName())
			.Data.Add(FolderPath.JoinPath());
	}
}

internal static class DocumentFileContextExtensions
{
	/// <summary>
	/// Returns null when Error is null, so callers can tell "no error" from "error copy". Otherwise
	/// the copy shares every other property with the original.
	/// </summary>
	public static DocumentFileContext? WithError(
			this DocumentFileContext This,
			Exception? Error)
	{
		DocumentFileContext? Return = null;

		if (Error is not null)
			Return = (This with { Content = Error });

		return (Return);
	}
}
