/*
 * Indexes the matters from the MatterCache query two ways, by client code alone and by the pair of
 * client code and matter code.
 */
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class MatterCache_ByClientCode : AsyncLookup<string, Matter, Matter>.FromQuery<MatterCache>
{
	protected override string GetId(Matter Input) => Input.ClientCode;
}

internal class MatterCache_ByClientCodeByMatterCode : AsyncLookup<(string ClientCode, string MatterCode), Matter, Matter>.FromQuery<MatterCache>
{
	protected override (string ClientCode, string MatterCode) GetId(Matter Input) => (Input.ClientCode, Input.MatterCode);
}
