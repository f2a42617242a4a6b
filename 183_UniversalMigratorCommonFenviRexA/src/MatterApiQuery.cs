/*
 * Matter query adding nothing; all fetching behaviour comes from ApiQuery.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class MatterApiQuery : ApiQuery<long, MatterJson> { }
