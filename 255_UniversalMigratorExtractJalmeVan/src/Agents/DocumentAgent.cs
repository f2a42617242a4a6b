/*
 * Takes Document records and declares include switches for document files and the latest file
 * version. Its conversion ends at once with yield break, so no document produces a packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Extract.JalmeVan.Queries;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class DocumentAgent
	: Agent<Document, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
	{
		yield break;
	}
}
