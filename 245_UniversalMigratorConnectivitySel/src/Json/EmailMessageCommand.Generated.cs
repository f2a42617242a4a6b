/*
 * Adds no members; it reuses its base email message command record unchanged.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record EmailMessageCommand : EmailMessageCommandBase;
