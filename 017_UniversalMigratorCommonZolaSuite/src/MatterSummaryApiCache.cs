/*
 * Binds the ApiCache base to long and MatterSummaryJson, adding no members.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class MatterSummaryApiCache : ApiCache<long, MatterSummaryJson>;
