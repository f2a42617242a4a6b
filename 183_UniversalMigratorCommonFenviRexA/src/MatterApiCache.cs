/*
 * Dictionary of matters keyed by long id, filled from MatterApiQuery.
 */
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class MatterApiCache : System.Threading.Tasks.AsyncDictionary<long, MatterJson, MatterJson>.FromQuery<MatterApiQuery> { }
