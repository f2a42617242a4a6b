/*
 * Turns one legacy Office record into a stream of migration frames. It yields the office itself
 * only when Include_Office is enabled, then five custom field values, an office phone and a fax,
 * an email, a web address and a postal address. Each child frame points back to the office through
 * the same id and the office packet table name. The office frame is built with Create, while every
 * other frame goes through CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
	/// <summary>
	/// Gates only the OfficePacket frame; the custom field, phone, email, web and postal frames
	/// below are not checked against it.
	/// </summary>
	public required Include_Office Include_Office
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
	{
		// Computed once from the legacy id and reused as the office's own id, as the Parent id of
		// every child, and as the base of the derived child ids.
		var id = GetOfficeId(Input.Id);
		// Table name paired with the office id in each child's Parent, so children resolve to the
		// office packet table.
		var parent = MigrationDbContextTables.OfficePacket;

		if (Include_Office.IsEnabled())
		{
			yield return new Frame<OfficePacket>
			{
				Original =
				{
					Id = id,
					Description = Input.Description,
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.Create();
		}

		(CustomFieldDefinitionDefault Custom_Field, string CustomField_Value)[] Stored_CustomValuesDefaults =
		[
			(CustomFieldDefinitionDefaults.Custom_Ofice_Other1, CustomFieldValuePacket.StringValue(Input.Custom_Ofice_Other1)),
			(CustomFieldDefinitionDefaults.Custom_Ofice_Other2, CustomFieldValuePacket.StringValue(Input.Custom_Ofice_Other2)),
			(CustomFieldDefinitionDefaults.Custom_Ofice_Other3, CustomFieldValuePacket.StringValue(Input.Custom_Ofice_Other3)),
			(CustomFieldDefinitionDefaults.Custom_Ofice_Other4, CustomFieldValuePacket.StringValue(Input.Custom_Ofice_Other4)),
			(CustomFieldDefinitionDefaults.Custom_Ofice_Other5, CustomFieldValuePacket.StringValue(Input.Custom_Ofice_Other5)),
		];
		foreach (var (Custom_Field, CustomField_Value) in Stored_CustomValuesDefaults)
		{
			// The definition id is looked up from the default's table and field pair; it becomes
			// both the value's CustomFieldDefinition link and the prefix of its id.
			var CustomFieldDefinitionId = GetCustomFieldDefinitionId(Custom_Field.Table, Custom_Field.Field);

			// Prefixing the definition id with the office id gives each office one value id per
			// definition, so the five values of one office get different ids.
			var CustomFieldValueId = Frame.PrefixId(CustomFieldDefinitionId, id);
			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = CustomFieldValueId,
					Value = CustomField_Value,
					Parent = PolymorphicIds.From(id, parent),
					CustomFieldDefinition =
					{
						Id = CustomFieldDefinitionId,
					},
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.CreateIfValid();
		}

		(int PhoneNumber_Index, PhoneAddressPacketKind PhoneNumber_Kind, string? PhoneNumber_Value)[] Phone_Values =
		[
			(1, PhoneAddressPacketKind.Office, Input.Phone),
			(2, PhoneAddressPacketKind.Fax, Input.Fax),
		];
		foreach (var (PhoneNumber_Index, PhoneNumber_Kind, PhoneNumber_Value) in Phone_Values)
		{
			// Indexes 1 and 2 keep the office phone and the fax of one office on different ids,
			// since both share the same packet type.
			var PhoneNumberId = Frame.PrefixId(id, PhoneNumber_Index);
			yield return new Frame<PhoneAddressPacket>
			{
				Original =
				{
					Id = PhoneNumberId,
					Kind = PhoneNumber_Kind,
					Location = AddressPacketLocation.Personal,
					PhoneNumber = PhoneNumber_Value,
					Parent = PolymorphicIds.From(id, parent),
				},
			}
			.WithMeta(Input, TargetTimeZone)
			.CreateIfValid();
		}

		// Email, web and postal frames each emit at most one per office, so they reuse the office
		// id directly within their own packet types.
		yield return new Frame<EmailAddressPacket>
		{
			Original =
			{
				Id = id,
				Location = AddressPacketLocation.Personal,
				Value = Input.Email,
				Parent = PolymorphicIds.From(id, parent),
			},
		}
		.WithMeta(Input, TargetTimeZone)
		.CreateIfValid();

		yield return new Frame<WebAddressPacket>
		{
			Original =
			{
				Id = id,
				Location = AddressPacketLocation.Personal,
				Value = Input.Website,
				Parent = PolymorphicIds.From(id, parent),
			},
		}
		.WithMeta(Input, TargetTimeZone)
		.CreateIfValid();

		// Both street lines are passed to WithStreets rather than set on Original.
		yield return new Frame<PostalAddressPacket>
		{
			Original =
			{
				Id = id,
				Location = AddressPacketLocation.Personal,
				City = Input.City,
				Region = Input.Region,
				PostalCode = Input.PostalCode,
				Country = Input.Country,
				Parent = PolymorphicIds.From(id, parent),
			},
		}
		.WithStreets([Input.Street_1, Input.Street_2])
		.WithMeta(Input, TargetTimeZone)
		.CreateIfValid();
	}
}
