/*
 * Specializes the base attachment endpoint for AttachmentJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class AttachmentEndpoint : UniversalMigrator.Connectivity.DynamicsBase.AttachmentEndpointBase<AttachmentJson, ApiClient>;
