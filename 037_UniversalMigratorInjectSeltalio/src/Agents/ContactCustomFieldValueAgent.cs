/*
 * Binds the generic custom-field-value agent to contact packets and the contact custom-field-value
 * include; the empty body means all behaviour comes from CustomFieldValueAgentBase.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Inject.Seltalio;
using UniversalMigrator.Inject.Seltalio.Framework;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents
{
	internal class ContactCustomFieldValueAgent : CustomFieldValueAgentBase<ContactPacket, Include_ContactCustomFieldValue>
	{
	}
}
