/*
 * Holds one step of a document tree walk: folder and object paths, current content and parent, and
 * the matter, folder, file and version along the path; the API client is kept out of JSON.
 */
using System;

using System.Collections.Immutable;
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.Pelvato;
using Framework.Extensions;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal record DocumentTreeContext
(
	[property: JsonIgnore]
	ApiClient ApiClient
) : DisplayRecord
{
	public required ImmutableArray<string> FolderPath { get; init; }
	public required ImmutableArray<object> ObjectPath { get; init; }
	/// <summary>
	/// Content is an Object, so it can hold an exception, as WithError sets it.
	/// </summary>
	public required Object Content { get; init; }
	public required Object Parent { get; init; }
	public required MatterJson Path_Matter { get; init; }
	public required DocumentFolderItemJson Path_Folder { get; init; }
	public required DocumentFileItemJson Path_File { get; init; }
	public required DocumentFileVersionJson Path_Version { get; init; }
}
