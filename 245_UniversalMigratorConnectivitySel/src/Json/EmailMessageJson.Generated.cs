/*
 * Adds no members; every field comes from its base email message record.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record EmailMessageJson : EmailMessageJsonBase;
