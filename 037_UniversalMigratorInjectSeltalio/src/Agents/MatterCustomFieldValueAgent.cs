/*
 * Upserts matter custom field values by closing the shared custom field value base over matter
 * packets; all behaviour comes from that base class.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Storage.InMemory;
using System.Linq.Expressions;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Inject.Seltalio.Agents;

[Agent<Include_MatterCustomFieldValue>()]
internal class MatterCustomFieldValueAgent
	: CustomFieldValueAgentBase<
		MatterPacket,
		Include_MatterCustomFieldValue
		>
{
}
