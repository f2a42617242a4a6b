/*
 * Exposes the ledger config query's single result through a FirstOrDefault cache.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class LedgerConfigApiCache() : AsyncValue<LedgerConfigJson?>.FirstOrDefault<LedgerConfigApiQuery>();
