/*
 * Turns each ContactEmail row into either an email address packet or a contact custom field value.
 * Which one depends on whether its Data_Name contains the email resource text, and on which of the
 * two include flags is enabled. Email rows become an address packet whose location is parsed from
 * Data_Name. Other rows are matched by name to a custom field definition, falling back to the
 * Originator definition.
 */
#region file
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EnsureThat;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Providers;
using UniversalMigrator.Providers.QueryDescription.Expressions;
using UniversalMigrator.Resources;
using UniversalMigrator.Storage;
#endregion

namespace UniversalMigrator.Extract.ProTempus.Agents;
internal class ContactEmailAgent : Agent<ContactEmail, Include_Any>
{
	#region Dependencies

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	#endregion

	#region Methods

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactEmail Input, QueryExtractorInputContext InputContext)
	{
		// The test is a case-insensitive substring match, so any Data_Name containing the email
		// text counts as an email row.
		var IsEmail = Input.Data_Name.Contains(Resources.Protempus_Migration__Email, StringComparison.InvariantCultureIgnoreCase);
		// An email row whose email flag is not enabled yields nothing, because the second branch
		// only accepts non-email rows.
		if (FlagOptions.IsEnabled(Include_ContactEmailAddress, false) & IsEmail)
		{
			var AddressPacketLocation = Storage.AddressPacketLocations.Parse(Input.Data_Name);
			yield return new Storage.Frame<Storage.EmailAddressPacket> {
				Original = {
					Id = Storage.Frame.AggregateId(Input.Id.Item1, Input.Id.Item2, Input.Id.Item3),
					Location = AddressPacketLocation,
					Value = Input.DataVal,
					Parent = Storage.PolymorphicIds.FromContact(Input.Contact_Id)
				}
			}.Create();
		}
		else
		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false) && IsEmail == false)
		{
			// This is the fallback for names not in the table below. For example, a Data_Name
			// equal to the SpouseName resource maps to Spouse_Name, while an unlisted name keeps
			// this Originator value.
			var CustomFieldDefinitionId = Resources.Protempus_Migration__Originator;
			var ButtonName = new[] {
				(Resources.Protempus_Migration__AdditionalField__DoingBusinessAs, Storage.CustomFieldDefinitionPacketNames.Name_DoingBusinessAs),
				(Resources.Protempus_Migration__AdditionalField__EmployerName, Storage.CustomFieldDefinitionPacketNames.Employer_Name),
				(Resources.Protempus_Migration__AdditionalField__Originator, Storage.CustomFieldDefinitionPacketNames.Originator),
				(Resources.Protempus_Migration__AdditionalField__SpouseName, Storage.CustomFieldDefinitionPacketNames.Spouse_Name)
			}
			.ToDictionary(x => x.Item1, x => x.Item2, StringComparer.InvariantCultureIgnoreCase)
			.TryGetValue(Input.Data_Name, out var CustomFieldId);
			if (CustomFieldId is not null) { CustomFieldDefinitionId = CustomFieldId; }
			// Rows of one contact that map to the same definition get the same value Id. The
			// definition Id is built from the contact table plus the definition name.
			yield return new Storage.Frame<Storage.CustomFieldValuePacket> {
				Original = {
					Id = Storage.Frame.AggregateId(Input.Contact_Id, CustomFieldDefinitionId, Storage.CustomFieldValueKinds.General),
					Value = Input.DataVal,
					Parent = Storage.PolymorphicIds.FromContact(Input.Contact_Id),
					CustomFieldDefinition = {
						Id = Storage.Frame.AggregateId(Storage.MigrationDbContextTables.ContactPacket, CustomFieldDefinitionId)
					}
				}
			}.CreateIfValid();
		}
		yield break;
	}

	#endregion
}
