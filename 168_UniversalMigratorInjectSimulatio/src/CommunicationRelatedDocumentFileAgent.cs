/*
 * Checks a communication-to-document-file link by looking up both referenced ids in result maps
 * that must already hold the communication and document results, then accepts the frame as it is.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CommunicationRelatedDocumentFileAgent : Agent<CommunicationRelatedDocumentFilePacket, Include_CommunicationRelatedDocumentFile>
{
	public required Map_Id_To_Result<CommunicationPacket, string> Communications { protected get; init; }
	public required Map_Id_To_Result<DocumentFilePacket, string> Documents { protected get; init; }

	protected override Task<string> InjectItemAsync(Frame<CommunicationRelatedDocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		StorageAccess.GetOrThrow(Input, Communications, (x) => x.Final.Communication.Id);
		StorageAccess.GetOrThrow(Input, Documents, (x) => x.Final.DocumentFile.Id);

		// Reached only after both lookups return, and no new record is made here.
		return Task.FromResult(Accept(Input));
	}
}
