/*
 * Turns each cached account record into migration packets: a company contact with parsed name
 * parts, a postal address, a note and custom field values, each emitted only when its include
 * switch is enabled. GetItemsAsync supplies the injected cache as the item source, and
 * ConvertItemAsync yields packets per account. Contact and address packets are produced only when
 * the resolved id equals the account's own id. Notes and custom field values are emitted either
 * way and are parented to whichever id was resolved.
 */
using StorageConstants = UniversalMigrator.Storage.Constants;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

#region Header

internal class CompanyContactAgent<TCache, TPacketStatusProvider>
	: Agent<AccountJson, Include_Any>
	where TCache : IAsyncEnumerable<AccountJson>
	where TPacketStatusProvider : PacketStatusProvider
{
	#region Dependencies

	public required Include_Contact Include_Contact
	{
		protected get;
		init;
	}

	public required Include_ContactPostalAddress Include_ContactPostalAddress
	{
		protected get;
		init;
	}

	public required Include_ContactNote Include_ContactNote
	{
		protected get;
		init;
	}

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
	{
		protected get;
		init;
	}

	public required TCache Cache
	{
		protected get;
		init;
	}

	public required AccountCache Accounts
	{
		protected get;
		init;
	}

	public required ContactCache Contacts
	{
		protected get;
		init;
	}

	#endregion

	#region Conversion

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AccountJson Input, QueryExtractorInputContext InputContext)
	{
		string Id;

		string ReferenceId;

		string AccountId;

		bool IsCompanyContact;

		// Resolution uses both the account id and the primary contact id; the out results are
		// discarded and only the returned id is used.
		Id = GetAccountOrContactId(Accounts, Contacts, Input.Id, Input.Primary_Contact?.Id, out object _, out AccountJson _, out ContactJson _);

		ReferenceId = MigrationDbContextTables.ContactPacket;

		AccountId = GetAccountId(Input.Id);

		// A match means the account itself stands as the company contact rather than deferring to
		// a separate contact record.
		IsCompanyContact = Id == AccountId;

		if (Include_Contact.IsEnabled(false) && IsCompanyContact)
		{
			ContactPacketKind PacketKind = default;

			string FullName;

			string Prefix = null;

			string FirstName = null;

			string MiddleName = null;

			string LastName = null;

			string Suffix = null;

			// Blank names are dropped before coalescing, so the company name and display name are
			// candidates only when they hold text.
			FullName = new[]
				{
					Input.Company_Name,
					Input.Display_Name
				}
				.WhereIsNotBlank()
				.Coalesce();

			// The out parameters overwrite the null and default initial values with the parsed
			// kind and name parts.
			ContactPacket.ParseName(FullName, out PacketKind, out Prefix, out FirstName, out MiddleName, out LastName, out Suffix);

			Frame<ContactPacket> ContactFrame = new()
			{
				Original =
				{
					Id = Id,
					Kind = PacketKind,
					FullName = FullName,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix
				},
				Source =
				{
					Content = Serialize(Input)
				}
			};

			yield return ContactFrame.WithMeta(Input).Create();
		}

		if (Include_ContactPostalAddress.IsEnabled(false) && IsCompanyContact)
		{
			// The address is keyed by the account id but parented to the resolved id, so it still
			// links to the contact packet.
			Frame<PostalAddressPacket> PhysicalAddress = new()
			{
				Original =
				{
					Id = AccountId,
					DisplayOrder = 1,
					Location = AddressPacketLocation.Home,
					City = Input.Address_City.Coalesce(),
					Region = Input.Address_State.Coalesce(),
					PostalCode = Input.Address_Zip_Code.Coalesce(),
					Country = Input.Address_Country.Coalesce(),
					Parent = PolymorphicIds.From(Id, ReferenceId)
				}
			};

			// CreateIfValid yields null for an invalid frame, which is then skipped rather than
			// emitted.
			if (PhysicalAddress
					.WithStreets(
					[
						Input.Address_Street_1.Coalesce(),
						Input.Address_Street_2.Coalesce()
					])
					.CreateIfValid() is { } Frame)
			{
				yield return Frame;
			}
		}

		if (Include_ContactNote.IsEnabled(false))
		{
			// Aggregating the note directory with the account id gives at most one note id per
			// account.
			Frame<NotePacket> NoteFrame = new()
			{
				Original =
				{
					Id = Frame.AggregateId(Constants.Directories.Note, AccountId),
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(Id, ReferenceId)
				},
				Source =
				{
					Content = Serialize(Input)
				}
			};

			if (NoteFrame.CreateIfValid() is { } CreatedNoteFrame)
			{
				yield return CreatedNoteFrame;
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled(false))
		{
			foreach (CustomFieldValueJson CustomFieldValue in GetCustomFieldValues(Input.Company_Custom_Field_Values))
			{
				// Keyed by account plus field definition, so each field gets its own id per
				// account.
				string Id2 = Frame.AggregateId(AccountId, CustomFieldValue.Custom_Field_Ref?.Id);

				string Value = GetCustomFieldValue(Accounts, Contacts, CustomFieldValue);

				Frame<CustomFieldValuePacket> ValueFrame = new()
				{
					Original =
					{
						Id = Id2,
						Value = Value,
						Parent = PolymorphicIds.From(Id, ReferenceId),
						CustomFieldDefinition =
						{
							Id = CustomFieldValue.Custom_Field_Ref?.Id ?? StorageConstants.Identifiers.CustomFieldDefinition
						}
					},
					Source =
					{
						Content = Serialize(CustomFieldValue)
					}
				};

				if (ValueFrame.CreateIfValid() is { } CustomFieldValueFrame)
				{
					yield return CustomFieldValueFrame;
				}
			}
		}
	}

	#endregion

	#region Retrieval

	/// <summary>
	/// The token is not used here; the cache itself is the enumeration.
	/// </summary>
	protected override IAsyncEnumerable<AccountJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}

	#endregion
}

#endregion
