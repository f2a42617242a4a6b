/*
 * Carries the stream item endpoint for a document's content and adds its folder path to the
 * debugger display text.
 */
using System.Diagnostics.CodeAnalysis;

using UniversalMigrator.Connectivity.Sharepoint.Endpoints;

namespace UniversalMigrator.Extract.Sharepoint.Agents;

internal record DocumentContentContext : DisplayRecord
{
	public required StreamItemEndpoint Endpoint { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Endpoint.FolderPath);
	}
}
