/*
 * Binds the ApiQuery base to FeeActivityJson, adding no members or overrides.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class FeeActivityApiQuery : ApiQuery<FeeActivityJson>;
