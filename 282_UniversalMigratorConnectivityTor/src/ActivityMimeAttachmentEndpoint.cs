/*
 * Specializes the base MIME attachment endpoint for ActivityMimeAttachmentJson records and this
 * ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class ActivityMimeAttachmentEndpoint : UniversalMigrator.Connectivity.DynamicsBase.ActivityMimeAttachmentEndpointBase<ActivityMimeAttachmentJson, ApiClient>;
