/*
 * Binds the blob endpoint to the attachment table and fixes its blob payload type, leaving record
 * and client types open.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class AttachmentEndpointBase<TDefaultJson, TApiClient> : BlobEndpointBase<TDefaultJson, TApiClient, AttachmentBlobJson>
	where TDefaultJson : DisplayRecord, new()
	where TApiClient : ApiClientBase
{
	public AttachmentEndpointBase() : base(EndpointTablesBase.Attachment) { }
}
