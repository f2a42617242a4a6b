/*
 * Declares the concrete attachment record used by the attachment endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record AttachmentJson : AttachmentBaseJson;
