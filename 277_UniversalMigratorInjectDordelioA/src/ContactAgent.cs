/*
 * Creates each migrated contact in Dordelio and returns the API's reply. The command's fields
 * depend on whether the contact is a person or an organization.
 */
using System;
using System.Threading.Tasks;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
	class ContactAgent
		: Agent<ContactPacket,Include_Contact>
	{
		protected override async Task<object?> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			ContactJson? result = null;
			ApiClient? client = ApiClients.DefaultClient;

			if (client == null)
				return result;

			// Every kind gets the computed full name; the with-expressions below copy the command
			// record and add kind-specific fields.
			ContactCommand command = new ContactCommand
			{
				Name = Input.Final.FullName_Computed()
			}.WithMeta(Input);

			if (Input.Final.Kind == ContactPacketKind.Person)
			{
				// Persons also carry their computed first and last names plus middle name, prefix
				// and suffix.
				command = command with
				{
					ContactType = ContactJsonType.Person,
					FirstName = Input.Final.FirstName_Computed(),
					MiddleName = Input.Final.MiddleName,
					LastName = Input.Final.LastName_Computed(),

					Prefix = Input.Final.Prefix,
					Suffix = Input.Final.Suffix,
				};
			}
			else if (Input.Final.Kind == ContactPacketKind.Organization)
			{
				// Organizations only set the contact type, leaving the name parts unset.
				command = command with
				{
					ContactType = ContactJsonType.Organization,
				};
			}
			else
				throw StorageAccess.InvalidEnum(Input,
					Input.Final.Kind,
					x => x.Final.Kind,
					[ContactPacketKind.Person,
					ContactPacketKind.Organization]);

			result = await client
				.Contacts
				.InsertAsync(command);

			return result;
		}
	}
}
