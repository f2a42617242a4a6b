/*
 * Turns each contact record from the cached contact source into a series of migration packets: the
 * contact itself, tag links, an employer link, postal addresses, phone numbers, email addresses,
 * custom field values and a note. Each family of packets is emitted only when its matching include
 * switch is enabled. Every child packet points back to the contact through the contact's id text
 * and the contact packet table type. Each child's id is built by aggregating the contact id with a
 * position, a tag id or a custom field id. GetItemsAsync supplies the records by handing back the
 * cache as the item sequence.
 */
namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any> {
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	/// <summary>
	/// Source of the contact records; GetItemsAsync returns it directly.
	/// </summary>
	public required AllContactApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
	{
		// The id text is both the contact packet's id and the parent key that every child packet
		// refers to.
		var Id = $"{Input.Id}";
		var Type = MigrationDbContextTables.ContactPacket;
		
		if (Include_Contact.IsEnabled()) 
		{
			// Any type other than Person, including unexpected values, is treated as a company.
			var Kind = Input.Type == ContactJsonType.Person ? ContactPacketKind.Person : ContactPacketKind.Company;
			// Companies use Name; for people the blank parts are dropped and the rest joined with
			// spaces, so "Ann", null, "Lee" gives "Ann Lee".
			var FullName = Kind switch
			{
				ContactPacketKind.Company => Input.Name.Coalesce(),
				_                              => new[] {Input.First_Name, Input.Middle_Name, Input.Last_Name}.WhereIsNotBlank().JoinSpace(),
			};
			
			PacketStatus Status = default;
			// Only an explicit true marks a lead as Draft; a null or false Is_Lead keeps the
			// default status.
			if (Input.Is_Lead is true) {
				Status = PacketStatus.Draft;
			}

			// The serialized input record is kept as the source content alongside the mapped
			// fields.
			yield return new Frame<ContactPacket>
            {
	            Original =
	            {
		            Status = Status, Id = Id, Kind = Kind, ReferenceCode = Input.Number.Coalesce(),
                    FullName = FullName, Prefix = Input.Titile.Coalesce(), FirstName = Input.First_Name.Coalesce(),
                    MiddleName = Input.Middle_Name.Coalesce(),
                    LastName = Input.Last_Name.Coalesce(),
	            },
	            Source = {Content = Serialize(Input)},
            }.Create();
        }
		
		if (Include_TagRelatedContact.IsEnabled()) 
		{
			// Distinct keeps one link per tag even if the tag repeats, because the link id is
			// built from contact id, type and tag id.
			foreach (var TagId in Input.Tags.EmptyIfNull().Select(x => x.Id).Distinct())
			{
				yield return new Frame<TagRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Type, $"{TagId}"),
						Tag = {Id = AgentHelpers.GetTagId(TagId)}, RelatedTo = PolymorphicIds.From(Id, Type),
					},
                }.CreateIfValid();
			}
		}
		
		if (Include_ContactRelatedContact.IsEnabled()) 
		{
			// One employer link per contact, reusing the contact id; Company_Id is interpolated,
			// so a null becomes empty text, and CreateIfValid decides whether the packet is
			// emitted.
			yield return new Frame<ContactRelatedEntityPacket>()
			{
				Original =
				{
					Id = Id,
					Parent = {Type = Type, Id = $"{Input.Company_Id}", Kind = ContactRelatedEntityPacketKind.Employer},
                    Child = {Type = Type, Id = Id, Kind = ContactRelatedEntityPacketKind.Employee},
				},
			}.CreateIfValid();
		}
		
		if (Include_ContactPostalAddress.IsEnabled()) 
		{
			// The position in the list becomes part of the id, so the second address gets
			// AggregateId(Id, "1").
			foreach (var (Index, InputAddress) in Input.Addresses.EmptyIfNull().WithIndexes())
			{
				// Types that are not matched map to Unknown, while Subject still keeps the raw
				// type name.
				var Location = InputAddress.Type switch
				{
					AddressJsonType.Physical => AddressPacketLocation.Physical,
					AddressJsonType.Mailing  => AddressPacketLocation.Mailing,
					AddressJsonType.Shipping => AddressPacketLocation.Shipping,
					AddressJsonType.Security => AddressPacketLocation.Security,
					_                        => AddressPacketLocation.Unknown,
				};
				
				yield return new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{Index}"),
                        Subject = $"{InputAddress.Type}", Location = Location, City = InputAddress.City.Coalesce(),
                        Region = InputAddress.State.Coalesce(), PostalCode = InputAddress.Zip.Coalesce(),
                        Country = InputAddress.Country.Coalesce(), Parent = PolymorphicIds.From(Id, Type),
					},
                }.WithStreets([InputAddress.Street.Coalesce(), InputAddress.Street2.Coalesce()]).CreateIfValid();
			}
		}
		
		if (Include_ContactPhoneNumber.IsEnabled()) 
		{
			foreach (var (Index, InputPhone) in Input.Phones.EmptyIfNull().WithIndexes())
			{
				// The same type text is parsed twice: once for the location, falling back to
				// Physical, and once for the kind, falling back to Default.
				var Location = AddressPacketLocations.Parse(InputPhone.Type, AddressPacketLocation.Physical);
				var Kind = PhoneAddressPacketKinds.Parse(InputPhone.Type, PhoneAddressPacketKind.Default);
				
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{Index}"), Kind = Kind, Subject = InputPhone.Type ?? String.Empty,
                        Location = Location, PhoneNumber = InputPhone.Value.Coalesce(),
                        Parent = PolymorphicIds.From(Id, Type),
					},
                }.CreateIfValid();
			}
		}
		
		if (Include_ContactEmailAddress.IsEnabled()) 
		{
			foreach (var (Index, InputEmail) in Input.Emails.EmptyIfNull().WithIndexes())
			{
				// Work maps to Physical, Other to Mailing and Spam to Junk; anything else maps to
				// Unknown.
				var Location = InputEmail.Type switch
				{
					EmailJsonType.Work  => AddressPacketLocation.Physical,
					EmailJsonType.Other => AddressPacketLocation.Mailing,
					EmailJsonType.Spam  => AddressPacketLocation.Junk,
					_                   => AddressPacketLocation.Unknown,
				};
				
				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{Index}"), Subject = $"{InputEmail.Type}", Location = Location,
                        Value = InputEmail.Value.Coalesce(), Parent = PolymorphicIds.From(Id, Type),
					},
                }.CreateIfValid();
			}
		}
		
		if (Include_ContactCustomFieldValue.IsEnabled()) 
		{
			// Three fixed fields come from dedicated contact properties, and each is looked up by
			// name and type for a static definition id. Because the value id combines contact id,
			// type and that field id, each reserved field yields one value per contact.
			var ReservedFields = new[]
			{
				(CustomFieldDefinitionPacketNames.Ledes_ClientId, CustomFieldValuePacket.StringValue(Input.Ledes_Client_Id)),
				(CustomFieldDefinitionPacketNames.Marketing_Source, AgentHelpers.GetContactSourceId(Input.Source_Id)),
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Date_Of_Birthday)),
            };
			
			foreach (var (Name, Value) in ReservedFields)
			{
				var CustomFieldId = AgentHelpers.GetStaticCustomFieldId(Name, Type);
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Type, CustomFieldId), Value = Value,
                        Parent = PolymorphicIds.From(Id, Type),
                        CustomFieldDefinition =
                        {
	                        Id = CustomFieldId,
                        },
					},
                }.CreateIfValid();
            }
		}
		
		// The same include switch also governs the free-form custom fields below.
		if (Include_ContactCustomFieldValue.IsEnabled()) 
		{
			// Grouping by name restarts the index for each name, so two values named "X" get ids
			// ending in "X", "0" and "X", "1".
			foreach (var Values in Input.Custom_Fields.EmptyIfNull().GroupBy(x => x.Name))
			{
				foreach (var (Index, InputValue) in Values.WithIndexes())
				{
					var CustomFieldId = AgentHelpers.GetDynamicCustomFieldId(InputValue.Name, Type);
					// A null value becomes empty text, and surrounding whitespace is removed.
					var Value         = (InputValue.Value ?? String.Empty).Trim();

					if (InputValue.Type == CustomFieldDefinitionJsonType.Choice)
					{
						// Only Choice values are passed through Frame.PrefixId with the field id
						// before being stored; other types keep the trimmed text.
						Value = Frame.PrefixId(CustomFieldId, Value);
					}
					
					yield return new Frame<CustomFieldValuePacket>()
                    {
	                    Original =
	                    {
		                    Id = Frame.AggregateId(Id, Type, Values.Key ?? String.Empty, $"{Index}"), Value = Value,
                            Parent = PolymorphicIds.From(Id, Type),
                            CustomFieldDefinition =
                            {
	                            Id = CustomFieldId,
                            },
	                    },
                   }.CreateIfValid();
				}	
			}
		}
		
		if (Include_ContactNote.IsEnabled()) 
		{
			// The single-element array gives at most one note, always at index 0, and a null note
			// still reaches CreateIfValid.
			foreach (var (Index, Note) in new[] {Input.Note}.WithIndexes()) 
			{
				yield return new Frame<NotePacket>
            	{
	                Original =
	                {
		                Id = Frame.AggregateId(Id, $"{Index}"), Description = TextMember.FromText(Note),
                        Parent = PolymorphicIds.From(Id, Type),
	                },
                }.CreateIfValid();
			}
		}
	}
	
	/// <summary>
	/// The cache itself serves as the item sequence, so enumeration follows whatever the cache
	/// yields.
	/// </summary>
	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
