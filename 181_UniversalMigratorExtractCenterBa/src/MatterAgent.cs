/*
 * Turns each matter record read from the source into a stream of migration packets. These are the
 * matter itself, email, phone, web and postal address packets taken from its fields, custom field
 * values, and participant links to contacts, potential new clients and users. GetItemsAsync pulls
 * the records through the resolved matter definition, and ConvertItemAsync walks one record
 * through a series of blocks, each gated by its own Include switch. Every child packet gets an id
 * aggregated from the matter id and a field id or name, and points back to the matter.
 */
namespace UniversalMigrator.Extract.CenterBase.Agents;

using __InputObjectJson = Connectivity.CenterBase.ObjectInstanceJson;

/// <summary>
/// Every switch and cache is a required init-only property, so the code that builds the agent must
/// supply all of them. The protected getters keep them readable only inside this class and its
/// subclasses.
/// </summary>
internal class MatterAgent : DefinitionAgentBase<Include_Any>
{
	/// <summary>
	/// Include_Matter gates only the matter packet itself. Child packets are still emitted when it
	/// is off.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	/// <summary>
	/// These four switches gate the address packets built from matter fields whose data type is
	/// email, phone, postal address or web address.
	/// </summary>
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	/// <summary>
	/// Gates both custom field blocks in ConvertItemAsync: the named values and the extended
	/// fields.
	/// </summary>
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	/// <summary>
	/// Supplies the matter definition, its fields grouped by data type and by lookup target, and
	/// its extended fields.
	/// </summary>
	public required ResolvedMatterDefinitionCache Definition { protected get; init; }
	public required ResolvedPostalAddressDefinitionCache PostalAddressDefinition { protected get; init; }
	/// <summary>
	/// For the contact, potential new client and user caches, only Value?.Id is read. It selects
	/// the matter lookup fields that point at that definition, and a null Value skips that
	/// participant block.
	/// </summary>
	public required ResolvedContactDefinitionCache ContactDefinition { protected get; init; }
	public required ResolvedPotentialNewClientDefinitionCache PotentialNewClientDefinition { protected get; init; }
	public required ResolvedUserDefinitionCache UserDefinition { protected get; init; }

	/// <summary>
	/// Holds the sub-field definitions used to read each part of a postal address field.
	/// </summary>
	public required PostalAddressDefinitionApiCache AddressFields { protected get; init; }

	protected override IAsyncEnumerable<__InputObjectJson> GetItemsAsync(CancellationToken Token)
	{
		// Definition.Value is asserted non-null here, so the matter definition must be resolved
		// before items are requested.
		return ExtractItemsAsync(Definition.Value!, Definition.Fields, PostalAddressDefinition, null, Token);
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(__InputObjectJson Input, AgentContext InputContext)
	{
		{
			// Every packet below either is this matter or uses this id as its parent and as the
			// base of its aggregated id.
			var matter_id = GetMatterId(Input.Id);
			var packet_table = MigrationDbContextTables.MatterPacket;

			// The matter packet is skipped when the definition or its field map is missing, even
			// with the switch on.
			if (Include_Matter.IsEnabled()
				&& Definition.Value?.Fields is { } field_131)
			{
				var status_165 = GetPacketStatus(Input, field_131.ActiveStatus);
				// The first non-blank value wins. For example, a blank standard reference code and
				// a custom code "A-7" yield "A-7".
				var identifier_221 = new[] { Input.TryGetString(field_131.ReferenceCode), Input.TryGetString(field_131.ReferenceCode_Custom) }.WhereIsNotBlank().Coalesce();
				// Falls back to the record's Name when the subject field is blank.
				var subject_720 = new[] { Input.TryGetString(field_131.Subject), Input.Name }.WhereIsNotBlank().Coalesce();
				var description_521 = new[] { Input.TryGetString(field_131.Description) }.WhereIsNotBlank().Coalesce();

				var frame_matter = new Frame<MatterPacket>
				{
					Original =
					{
						Status = status_165,
						Id = matter_id,
						ReferenceCode = identifier_221,
						Subject = subject_720,
						Description = description_521,
						Date_Closed = Input.TryGetDateTimeOffset(field_131.Closed_At),
						Date_Opened = Input.TryGetDateTimeOffset(field_131.Opened_At),
						ClientContact = { Id = Input.TryGetString(field_131.ClientContact_Id).Coalesce() },
						MatterStage = { Id = Input.TryGetString(field_131.Stage).Coalesce() },
						PracticeArea = { Id = Input.TryGetString(field_131.PracticeArea).Coalesce() },
						Created =
						{
							At = Input.TryGetDateTimeOffset(field_131.Created_At),
							By = PolymorphicIds.FromUser(Input.TryGetString(field_131.Created_By).Coalesce()),
						},
						Updated = { At = Input.TryGetDateTimeOffset(field_131.Updated_At) },
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					},
				};
				// The matter packet uses Create, while each child block below uses CreateIfValid.
				yield return frame_matter.Create();
			}

			if (Include_ContactEmailAddress.IsEnabled())
			{
				// Each email-typed field on the definition yields one packet. Its label becomes
				// the subject and is also parsed for a location.
				foreach (var f in Definition.Fields_By_DataType[FieldDefinitionDataType.Email_Address])
				{
					var label_091 = f.Label.Coalesce();
					var location_640 = AddressPacketLocations.Parse(label_091);
					var value_417 = Input.TryGetString(f).Coalesce();

					// Aggregating matter_id with the field id gives one stable id per matter and
					// field pair.
					var frame_455 = new Frame<EmailAddressPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Subject = label_091,
							Location = location_640,
							Value = value_417,
							Parent = PolymorphicIds.From(matter_id, packet_table),
						},
					};
					yield return frame_455.CreateIfValid();
				}
			}

			if (Include_ContactPhoneNumber.IsEnabled())
			{
				foreach (var f in Definition.Fields_By_DataType[FieldDefinitionDataType.Phone_Number])
				{
					var label_615 = f.Label.Coalesce();
					var location_135 = AddressPacketLocations.Parse(label_615);
					// The same label is parsed twice: once for the location and once for the phone
					// kind.
					var kind_027 = PhoneAddressPacketKinds.Parse(label_615);
					var value_371 = Input.TryGetString(f).Coalesce();

					var frame_338 = new Frame<PhoneAddressPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Kind = kind_027,
							Subject = label_615,
							Location = location_135,
							PhoneNumber = value_371,
							Parent = PolymorphicIds.From(matter_id, packet_table),
						},
					};
					yield return frame_338.CreateIfValid();
				}
			}

			if (Include_ContactWebAddress.IsEnabled())
			{
				foreach (var f in Definition.Fields_By_DataType[FieldDefinitionDataType.Web_Address])
				{
					var label_123 = f.Label.Coalesce();
					var location_274 = AddressPacketLocations.Parse(label_123);
					var value_246 = Input.TryGetString(f).Coalesce();

					var frame_664 = new Frame<WebAddressPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Subject = label_123,
							Location = location_274,
							Value = value_246,
							Parent = PolymorphicIds.From(matter_id, packet_table),
						},
					};
					yield return frame_664.CreateIfValid();
				}
			}

			if (Include_ContactPostalAddress.IsEnabled())
			{
				foreach (var f in Definition.Fields_By_DataType[FieldDefinitionDataType.Address])
				{
					var label_340 = f.Label.Coalesce();
					var location_633 = AddressPacketLocations.Parse(label_340);

					// Each part is read through the address field plus one sub-field definition
					// from AddressFields.
					var street_1 = Input.TryGetString(f, AddressFields.Field_Street1).Coalesce();
					var street_2 = Input.TryGetString(f, AddressFields.Field_Street2).Coalesce();
					var street_3 = Input.TryGetString(f, AddressFields.Field_Street3).Coalesce();
					var city = Input.TryGetString(f, AddressFields.Field_City).Coalesce();
					var region = Input.TryGetString(f, AddressFields.Field_Region).Coalesce();
					var postal_code = Input.TryGetString(f, AddressFields.Field_PostalCode).Coalesce();
					var country = Input.TryGetString(f, AddressFields.Field_Country).Coalesce();

					var frame_344 = new Frame<PostalAddressPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Subject = label_340,
							Location = location_633,
							City = city,
							Region = region,
							PostalCode = postal_code,
							Country = country,
							Parent = PolymorphicIds.From(matter_id, packet_table),
							Created =
							{
								At = Input.TryGetDateTimeOffset(f, AddressFields.Field_Created_At),
								By = PolymorphicIds.FromUser(Input.TryGetString(f, AddressFields.Field_Created_By).Coalesce()),
							},
							Updated = { At = Input.TryGetDateTimeOffset(f, AddressFields.Field_Updated_At) },
						},
					};
					// The three street lines are passed through WithStreets instead of being set
					// in the initializer.
					yield return frame_344.WithStreets([street_1, street_2, street_3]).CreateIfValid();
				}
			}

			if (Include_MatterCustomFieldValue.IsEnabled())
			{
				(string Name, string? Value)[] named_CF_values_110 =
				[
					new(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, Input.TryGetString(Definition.Value?.Fields?.ReferenceCode_Custom)),
				];

				foreach ((string name, string? value) in named_CF_values_110)
				{
					// The name serves as the custom field definition id and as the second half of
					// the aggregated packet id.
					var cf_definition_id = name;

					var frame_218 = new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, cf_definition_id),
							Value = value.Coalesce(),
							Parent = PolymorphicIds.From(matter_id, packet_table),
							CustomFieldDefinition = { Id = cf_definition_id },
						},
					};
					yield return frame_218.CreateIfValid();
				}
			}

			if (Include_MatterCustomFieldValue.IsEnabled()
				&& Definition.Fields_Extended.Values is var fields_Extended_254)
			{
				foreach (var f in fields_Extended_254)
				{
					// Extended fields that IsCustomField_Matter rejects produce no packet.
					if (!IsCustomField_Matter(f)) { continue; }

					// StringValue turns the raw field value into the packet's string form.
					var value_548 = CustomFieldValuePacket.StringValue(Input.TryGetValue(f));

					var frame_601 = new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Value = value_548,
							Parent = PolymorphicIds.From(matter_id, packet_table),
							CustomFieldDefinition = { Id = f.Id.Coalesce() },
						},
					};
					yield return frame_601.CreateIfValid();
				}
			}

			if (Include_MatterParticipatingContact.IsEnabled()
				&& ContactDefinition.Value?.Id is { } contact_id_626)
			{
				// Each matter field that looks up the contact definition becomes one participant
				// link, with the field label as the role.
				foreach (var f in Definition.Fields_By_LookupObjectDefinitionId[contact_id_626])
				{
					var frame_152 = new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Matter = { Id = matter_id },
							Participant =
							{
								Type = MigrationDbContextTables.ContactPacket,
								Id = GetContactId(Input.TryGetString(f)!),
								Role = f.Label.Coalesce(),
							},
						},
					};
					yield return frame_152.CreateIfValid();
				}
			}

			if (Include_MatterParticipatingContact.IsEnabled()
				&& PotentialNewClientDefinition.Value?.Id is { } definition_id_752)
			{
				// Potential new clients are linked with the ContactPacket type as well. Their ids
				// come from GetPotentialNewClientId rather than GetContactId.
				foreach (var f in Definition.Fields_By_LookupObjectDefinitionId[definition_id_752])
				{
					var frame_944 = new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Matter = { Id = matter_id },
							Participant =
							{
								Type = MigrationDbContextTables.ContactPacket,
								Id = GetPotentialNewClientId(Input.TryGetString(f)!),
								Role = f.Label.Coalesce(),
							},
						},
					};
					yield return frame_944.CreateIfValid();
				}
			}

			if (Include_MatterParticipatingUser.IsEnabled()
				&& UserDefinition.Value?.Id is { } definition_id_274)
			{
				// Users are linked through lookup fields that target the user definition.
				foreach (var f in Definition.Fields_By_LookupObjectDefinitionId[definition_id_274])
				{
					var frame_083 = new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(matter_id, f.Id),
							Matter = { Id = matter_id },
							Participant =
							{
								Type = MigrationDbContextTables.UserPacket,
								Id = Input.TryGetString(f).Coalesce(),
								Role = f.Label.Coalesce(),
							},
						},
					};
					yield return frame_083.CreateIfValid();
				}
			}
		}
	}
}
