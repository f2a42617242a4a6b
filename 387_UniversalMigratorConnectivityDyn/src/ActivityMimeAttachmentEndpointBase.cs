/*
 * Binds the blob endpoint to the activitymimeattachment table and fixes its blob payload type,
 * while callers choose the record and client types.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class ActivityMimeAttachmentEndpointBase<TDefaultJson, TApiClient> : BlobEndpointBase<TDefaultJson, TApiClient, ActivityMimeAttachmentBlobJson>
	where TDefaultJson : DisplayRecord, new()
	where TApiClient : ApiClientBase
{
	public ActivityMimeAttachmentEndpointBase() : base(EndpointTablesBase.ActivityMimeAttachment) { }
}
