/*
 * Indexes ClientMatter entries from ClientMatterCache by their ClientReferenceCode, for lookup by
 * client reference code.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class ClientMatterCache_ByClientReferenceCode : AsyncLookup<string, ClientMatter, ClientMatter>.FromQuery<ClientMatterCache>
{
	protected override string GetId(ClientMatter Input) => Input.ClientReferenceCode;
}
