/*
 * Declares the matter query and a string-keyed cache of MatterJson values filled from that query.
 */
using Microsoft.Playwright;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class MatterApiQuery : ApiQuery<MatterJson>;

public class MatterApiCache : AsyncDictionary<string, MatterJson, MatterJson>.FromQuery<MatterApiQuery>;
