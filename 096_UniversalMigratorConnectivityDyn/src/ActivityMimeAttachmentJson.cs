/*
 * Declares the concrete attachment record used by the activity attachment endpoint.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record ActivityMimeAttachmentJson : ActivityMimeAttachmentBaseJson;
