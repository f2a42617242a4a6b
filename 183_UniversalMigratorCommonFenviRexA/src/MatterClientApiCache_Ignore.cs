/*
 * Matter-client relationship cache whose value source yields no RelationshipJson values, leaving
 * nothing to load.
 */
using CYNOVIA.FenviRex;

using Cache = System.Threading.Tasks.AsyncDictionary<long, CYNOVIA.FenviRex.RelationshipJson>;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class MatterClientApiCache_Ignore : Cache
{
	protected override async IAsyncEnumerable<RelationshipJson> GetValuesAsync() { yield break; }
}
