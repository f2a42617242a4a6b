/*
 * Query for matter types, relying entirely on inherited ApiQuery behavior.
 */
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class MatterTypeApiQuery : ApiQuery<MatterTypeJson>;
