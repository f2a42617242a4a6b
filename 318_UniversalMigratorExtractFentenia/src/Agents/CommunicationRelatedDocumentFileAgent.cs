/*
 * Turns each CommunicationRelatedDocument row into exactly one
 * CommunicationRelatedDocumentFilePacket that links a communication to a document file.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

class CommunicationRelatedDocumentFileAgent : Agent<CommunicationRelatedDocument,
    Include_CommunicationRelatedDocumentFile>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CommunicationRelatedDocument Input,
		QueryExtractorInputContext InputContext)
	{
		// The kinds are fixed whatever the input: the communication side is always Email and the
		// document side always Attachment.
		Frame<CommunicationRelatedDocumentFilePacket> Document = new()
		{
			Original =
			{
				Id = $"{Input.Id}",
				Communication = { Id = $"{Input.CommunicationId}", Kind = CommunicationRelatedDocumentFilePacketKind.Email },
				DocumentFile = { Id = $"{Input.DocumentId}", Kind = CommunicationRelatedDocumentFilePacketKind.Attachment }
			}
		};

		yield return Document.Create();
	}
}
