/*
 * Shared base for the LeapDesktop extract agents. It caps their concurrency at the web-request
 * limit, holds the API client builder they use, and supplies static helpers that derived agents
 * call while turning source records into frames. Id helpers either prefix an id with a tag through
 * Frame.PrefixId or aggregate several parts through GenerateId and GenerateIdTag, which both
 * return an empty string when no part carries a value. Numeric transaction and payment codes
 * become GL activity type names, and unknown codes pass through as text. Contact helpers lazily
 * yield one packet frame per distinct custom field value, phone, email or web address, or postal
 * address, each carrying its serialized source record.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Endpoints;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;
using StaticStrings = UniversalMigrator.Extract.LeapDesktop.StaticStrings;

namespace UniversalMigrator.Extract.LeapDesktop;

internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
{
	/// <summary>
	/// Set once at construction because it is required; only derived agents can read it, to build
	/// the clients they query through.
	/// </summary>
	public required ApiClientBuilder ApiClients { protected get; init; }

	/// <summary>
	/// Runs items no more concurrently than the shared web-request limit allows.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	{
		return AgentConcurrency.WebRequests;
	}

	/// <summary>
	/// Adds the tag only when the ids alone are worth an id, so a record with no id never gets a
	/// tag-only identifier.
	/// </summary>
	static string GenerateIdTag(string Tag, params string[] Ids)
	{
		string Result = StaticHelpers.Empty;

		// The check runs on the bare ids. For example, GetDocumentPacketId(null) passes [null],
		// GenerateId sees no non-empty part and returns empty, so the result stays empty.
		if (GenerateId(Ids).IsNotBlank())
		{
			// The tag goes first, so the tagged aggregate is built from the tag followed by every
			// id in its given order.
			List<string> Combined = [Tag];
			Combined.AddRange(Ids);
			Result = GenerateId(Combined.ToArray());
		}

		return Result;
	}

	/// <summary>
	/// Returns empty unless at least one part is non-null and non-empty.
	/// </summary>
	static string GenerateId(params string[] Ids)
	{
		string Result = StaticHelpers.Empty;

		List<string> Include = Ids.ToList();

		// The filtered list only decides whether to aggregate. The full list, nulls included, is
		// what gets passed on, so each part keeps its position in the id.
		if (Include.WhereIsNotNullOrEmpty().ToList().Any())
		{
			Result = Frame.AggregateId(Include);
		}

		return Result;
	}

	protected static string GetReportingGroupId(string Id)
	{
		return Frame.PrefixId(StaticStrings.ReportingGroup_Id, Id);
	}

	protected static string GetBillingCategoryId(string Id)
	{
		return Frame.PrefixId(StaticStrings.BillingCategory_Id, Id);
	}

	protected static string GetDocumentPacketId(string Id)
	{
		return GenerateIdTag(StaticStrings.DocumentPacket_Id, Id);
	}

	protected static string GetDocumentRegisterId(string Id)
	{
		return GenerateIdTag(StaticStrings.DocumentRegister_Id, Id);
	}

	/// <summary>
	/// The index is always turned into text, so the tag is applied whenever that text counts as a
	/// value.
	/// </summary>
	protected static string GetPersonId(int Index)
	{
		return GenerateIdTag(StaticStrings.Person_Id, $"{Index}");
	}

	protected static string GetPersonNoteId(string PersonId, int Index)
	{
		return GenerateIdTag(StaticStrings.PersonNote_Id, PersonId,
			$"{Index}");
	}

	protected static string GetCardNoteId(string CardId, int Index)
	{
		return GenerateIdTag(StaticStrings.CardNote_Id, CardId,
			$"{Index}");
	}

	protected static string GetPersonId(string PersonId)
	{
		return GenerateIdTag(StaticStrings.PersonNote_Id, PersonId);
	}

	protected static string GetCardId(string CardId)
	{
		return GenerateIdTag(StaticStrings.CardNote_Id, CardId);
	}

	/// <summary>
	/// Swaps a card's id for a person id when the card appears in the demoted-card cache, so
	/// references to that card point at the person it was demoted to.
	/// </summary>
	public static string GetCardId(string CardId, DemotedCardCache_ByCardId DemotedCards)
	{
		string Result = GetCardId(CardId);

		// A null default means a card that is missing from the cache keeps its own card id.
		string DemotedToPerson = DemotedCards.ById.TryGetValue(CardId, null);

		if (DemotedToPerson != null)
		{
			Result = GetPersonId(DemotedToPerson);
		}

		return Result;
	}

	protected static string GetRateClassId(string Id)
	{
		return Frame.PrefixId(StaticStrings.RateClass_Id, Id);
	}

	protected static string GetAnticipatedDisbursementId(string Id)
	{
		return Frame.PrefixId(StaticStrings.AnticipatedDisbursement_Id, Id);
	}

	protected static string GetMatterId(string MatterId)
	{
		return GenerateId(MatterId);
	}

	protected static string GetDocumentFolderId(string MatterId, string FolderId)
	{
		return GenerateId(MatterId, FolderId);
	}

	protected static string GetDocumentFileId(string ParentType, string ParentId, string DocumentId)
	{
		return GenerateId(ParentType, ParentId, DocumentId);
	}

	protected static string GetDocumentFileVersionId(string ParentType, string ParentId, string DocumentId, int Version)
	{
		return GenerateId(ParentType, ParentId, DocumentId, $"{Version}");
	}

	protected static string GetInvoiceId(string InvoiceGuid)
	{
		return GenerateId(InvoiceGuid);
	}

	protected static string GetUserId(string UserId)
	{
		return Frame.PrefixId(StaticStrings.User_Id, UserId);
	}

	protected static string GetStaffId(string StaffId)
	{
		return Frame.PrefixId(StaticStrings.Staff_Id, StaffId);
	}

	protected static string GetMatterCategoryId(string Id)
	{
		return Frame.PrefixId(StaticStrings.MatterCategory_Id, Id);
	}

	protected static string GetMatterTypeId(string Id)
	{
		// Trims the id first, so ids that differ only by surrounding whitespace give the same
		// result. A null id stays null.
		return Frame.PrefixId(StaticStrings.MatterType_Id, Id?.Trim());
	}

	protected static string GetPracticeAreaId(string PracticeAreaId)
	{
		return GenerateId(PracticeAreaId);
	}

	protected static string GetPracticeAreaId(string PracticeAreaId, string MatterTypeId)
	{
		return GenerateId(PracticeAreaId, MatterTypeId);
	}

	/// <summary>
	/// Aggregates the parent type and name directly, with no empty-input guard, unlike GenerateId.
	/// </summary>
	protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Name)
	{
		return Frame.AggregateId(ParentType, Name);
	}

	/// <summary>
	/// Codes not in the switch come back as their number in text. A null code becomes an empty
	/// string, because interpolating a null long? yields "".
	/// </summary>
	protected static string Convert_TransactionTypeId_To_GlActivityType(long? TransactionTypeId)
	{
		return TransactionTypeId switch
		{
			1 => GlActivityTypes.DebitJournal,
			2 => GlActivityTypes.Billing,
			3 => GlActivityTypes.Disbursement,
			4 => GlActivityTypes.Payment,
			_ => $"{TransactionTypeId}",
		};
	}

	/// <summary>
	/// Same fallback as the other converters: an unmapped code such as 5 returns "5", and null
	/// returns "".
	/// </summary>
	protected static string Convert_OfficeLedgerPaymentTypeId(long? PaymentTypeId)
	{
		return PaymentTypeId switch
		{
			0 => GlActivityTypes.ServiceCharge,
			101 => GlActivityTypes.OfficeReceipt,
			201 => GlActivityTypes.OfficePayment,
			202 => GlActivityTypes.OfficeFee,
			300 => GlActivityTypes.OfficeJournal,
			400 => GlActivityTypes.OfficeExpense,
			_ => $"{PaymentTypeId}",
		};
	}

	protected static string Convert_OfficeLedgerTransactionType_To_GlActivityType(long? TransactionType)
	{
		return TransactionType switch
		{
			1 => GlActivityTypes.OperatingReceipt,
			2 => GlActivityTypes.OperatingPayment,
			3 => GlActivityTypes.OperatingExpense,
			10 => GlActivityTypes.GeneralFee,
			11 => GlActivityTypes.JournalCredit,
			20 => GlActivityTypes.JournalDebit,
			_ => $"{TransactionType}",
		};
	}

	/// <summary>
	/// Only the listed codes map to a named type. Any other value falls through to its text form.
	/// </summary>
	protected static string Convert_MatterTrustTransactionType_To_GlActivityType(long? TransactionType)
	{
		return TransactionType switch
		{
			1 => GlActivityTypes.OperatingReceipt,
			2 => GlActivityTypes.TrustPayment,
			3 => GlActivityTypes.OperatingExpense,
			-888 => GlActivityTypes.JournalDebit,
			_ => $"{TransactionType}",
		};
	}

	/// <summary>
	/// Used to keep each source record as JSON in the frame's Source.Content, next to the mapped
	/// packet.
	/// </summary>
	protected static string Serialize<T>(T Content)
	{
		return ConfiguredJsonSerializers.Default.Serialize(Content);
	}

	protected static IEnumerable<Frame> ContactCustomFieldValues(string ContactId, string PrefixId, SharedFields? Fields, Map_FieldIds_To_Tables Map_FieldIds_To_Tables, Func<Connectivity.LeapDesktop.Xml.TableEndpoint.Table, bool> GetBestTable)
	{
		// Grouping by field id makes Index count within each field. Two values of one field get
		// indices 0 and 1, which keeps their packet ids apart.
		foreach (IGrouping<string, SharedField> FieldGroup in GetCustomFields(Fields).GroupBy(x => x.FieldId).ToList())
		{
			foreach ((int Index, SharedField Field) in FieldGroup.WithIndexes())
			{
				// Of the tables mapped to this field id, those for which GetBestTable is true sort
				// first, because true orders after false and the sort is descending. The first
				// TableId wins, or null if none is mapped.
				string TableId = Map_FieldIds_To_Tables.ByIds.TryGetValue(Field.FieldId)
					.OrderByDescending(GetBestTable)
					.Select(x => x?.TableId)
					.FirstOrDefault();

				string FieldId = Field.FieldId ?? StaticHelpers.Empty;
				string FieldValue = Field.Value ?? StaticHelpers.Empty;

				// Built from the field id, the caller's prefix and the per-field index, so the
				// same field on different contacts differs only through PrefixId.
				string PacketId = Frame.AggregateId(FieldId, PrefixId, $"{Index}");
				// Pairs the chosen table with the field to name the definition this value belongs
				// to.
				string LookupId = Frame.AggregateId(TableId, FieldId);

				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = PacketId,
						Value = FieldValue,
						Parent = PolymorphicIds.FromContact(ContactId),
						CustomFieldDefinition =
						{
							Id = LookupId,
						},
					},
					Source =
					{
						Content = Serialize(Field),
					},
				}.CreateIfValid();
			}
		}
	}

	protected static IEnumerable<Frame> ContactPhoneNumbers(string ContactId, string PrefixId, IEnumerable<Connectivity.LeapDesktop.Soap.Data.PhoneNumber> Addresses)
	{
		// Indexes are assigned after de-duplication but before the blank check, so a skipped blank
		// number leaves a gap in DisplayOrder and in the packet ids.
		foreach ((int Index, Connectivity.LeapDesktop.Soap.Data.PhoneNumber Address) in Addresses.Distinct().WithIndexes())
		{
			if (Address.Value.IsNotBlank())
			{
				string PacketId = Frame.AggregateId(ContactId, PrefixId, $"{Index}");

                yield return new Frame<PhoneAddressPacket>
                {
					Original =
					{
						Id = PacketId,
						Kind = PhoneAddressPacketKinds.Parse(Address.Type, PhoneAddressPacketKind.Home),
						DisplayOrder = Index,
						Subject = Address.Type ?? StaticHelpers.Empty,
						Location = AddressPacketLocations.Parse(Address.Type),
						PhoneNumber = Address.Value,
						Parent = PolymorphicIds.FromContact(ContactId),
					},
					Source =
					{
						Content = Serialize(Address),
					},
				}.CreateIfValid();
			}
		}
	}

	protected static IEnumerable<Frame> ContactWebAddresses(string ParentId, string PrefixId, IEnumerable<Connectivity.LeapDesktop.Soap.Data.WebAddress> Addresses, bool Include_Email, bool Include_Web)
	{
		// Indexes are taken from the de-duplicated sequence before blanks are skipped, as with
		// phone numbers.
		foreach ((int Index, Connectivity.LeapDesktop.Soap.Data.WebAddress Address) in Addresses.Distinct().WithIndexes())
		{
			if (!Address.Value.IsNotBlank())
			{
				continue;
			}

			// Despite its name, this is the packet id built from the parent, the prefix and the
			// index. The parent contact itself is ParentId.
			string ContactId = Frame.AggregateId(ParentId, PrefixId, $"{Index}");

			// Classification is a substring test on the type text. One entry whose type contains
			// both markers can yield an email packet and a web packet, both with the same id.
			bool Item_IsEmail = Address.Type.AsText().Contains(StaticStrings.Null.Email);
			bool Item_IsWeb = Address.Type.AsText().Contains(StaticStrings.Null.Web);

			if (!Item_IsEmail && !Item_IsWeb)
			{
				continue;
			}

			// Each kind is emitted only if the caller asked for it, so one call can extract
			// emails, web addresses, or both.
			if (Item_IsEmail && Include_Email)
			{
				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = ContactId,
						DisplayOrder = Index,
						Subject = Address.Type ?? StaticHelpers.Empty,
						Location = AddressPacketLocation.Home,
						Value = Address.Value,
						Parent = PolymorphicIds.FromContact(ParentId),
					},
					Source =
					{
						Content = Serialize(Address),
					},
				}.CreateIfValid();
			}

			if (Item_IsWeb && Include_Web)
			{
				yield return new Frame<WebAddressPacket>
				{
					Original =
					{
						Id = ContactId,
						DisplayOrder = Index,
						Subject = Address.Type ?? StaticHelpers.Empty,
						Location = AddressPacketLocation.Home,
						Value = Address.Value,
						Parent = PolymorphicIds.FromContact(ParentId),
					},
					Source =
					{
						Content = Serialize(Address),
					},
				}.CreateIfValid();
			}
		}

	}

	protected static IEnumerable<Frame> ContactPostalAddresses(string ContactId, string PrefixId, IEnumerable<Connectivity.LeapDesktop.Soap.Data.Address> Addresses)
	{
		// Every distinct address yields a frame with no blank check. Its id comes from the
		// contact, the prefix and the index.
		foreach ((int Index, Connectivity.LeapDesktop.Soap.Data.Address Address) in Addresses.Distinct().WithIndexes())
		{
			string PacketId = Frame.AggregateId(ContactId, PrefixId, $"{Index}");
			// Joins the non-blank parts with a space. Number "12" and Street "Main St" give "12
			// Main St", and a missing number leaves just "Main St".
			string Street = new[] { Address.Number, Address.Street }.WhereIsNotBlank().JoinSpace();
			string Unit = Address.Level.IsNotBlank() ? $"{StaticStrings.Input.Unit.Prefix}{Address.Level}" : StaticHelpers.Empty;

			// The PO box test runs first, so a type containing both the PO box and DX markers is
			// treated as a PO box.
			if (Address.Type.AsText().Contains(StaticStrings.Input.Location.POBox))
			{
				// For a PO box, the street line becomes the box type plus the number, or empty
				// when there is no number. The unit is dropped because the level does not apply.
				Street = Address.Number.IsNotBlank() ? new[] { Address.POBoxType, Address.Number }.WhereIsNotBlank().JoinSpace() : StaticHelpers.Empty;

				Unit = StaticHelpers.Empty;
			}
			else if (Address.Type.AsText().Contains(StaticStrings.Input.Location.DX))
			{
				// DX addresses use the type text itself in front of the number, in place of a box
				// type.
				Street = Address.Number.IsNotBlank() ? new[] { Address.Type, Address.Number }.WhereIsNotBlank().JoinSpace() : StaticHelpers.Empty;

				Unit = StaticHelpers.Empty;
			}

			yield return new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = PacketId,
					DisplayOrder = Index,
					Subject = Address.Type ?? StaticHelpers.Empty,
					Location = AddressPacketLocation.Home,
					City = Address.Suburb ?? StaticHelpers.Empty,
					Region = Address.State ?? StaticHelpers.Empty,
					PostalCode = Address.Postcode ?? StaticHelpers.Empty,
					Country = Address.Country ?? StaticHelpers.Empty,
					Parent = PolymorphicIds.FromContact(ContactId),
				},
				Source =
				{
					Content = Serialize(Address),
				},
			}.WithStreets([Street, Unit]).CreateIfValid();
		}
	}

	/// <summary>
	/// A null container or null field list gives an empty sequence. Fields with blank values are
	/// dropped, so the custom field value frames never carry a blank value.
	/// </summary>
	protected static IEnumerable<SharedField> GetCustomFields(SharedFields? Input)
	{
		return (Input?.Field).EmptyIfNull().Where
		(
			x =>  x.Value.IsNotBlank()
		);
	}

	protected static string GetCustomFieldType(string Input)
	{
		// Upper-casing makes matching case-insensitive against upper-case constants. A null input
		// gives a null Raw, which reaches the Unknown fallback unless a constant is itself null.
		string Raw = Input?.ToUpperInvariant();

		if (Raw == StaticStrings.Null.TextLine)
		{
			return CustomFieldDefinitionPacketKind.TextLine;
		}
		else if (Raw == StaticStrings.Null.Date)
		{
			return CustomFieldDefinitionPacketKind.Date;
		}
		else if (Raw == StaticStrings.Null.Yes)
		{
			return CustomFieldDefinitionPacketKind.CheckBox;
		}
		else if (Raw == StaticStrings.Null.Currency)
		{
			return CustomFieldDefinitionPacketKind.Money;
		}
		else if (Raw == StaticStrings.Null.Decimal)
		{
			return CustomFieldDefinitionPacketKind.Integer;
		}
		else if (Raw == StaticStrings.Null.Integer)
		{
			return CustomFieldDefinitionPacketKind.Integer;
		}
		else if (Raw == StaticStrings.Null.Time)
		{
			return CustomFieldDefinitionPacketKind.Time;
		}
		else if (Raw == StaticStrings.Null.Rtf)
		{
			return CustomFieldDefinitionPacketKind.TextArea;
		}
		else if (Raw == StaticStrings.Null.DateTime)
		{
			return CustomFieldDefinitionPacketKind.TextLine;
		}
		else if (Raw == StaticStrings.Null.MultiChoice)
		{
			return CustomFieldDefinitionPacketKind.CheckBox;
		}
		else if (Raw == StaticStrings.Null.Other1)
		{
			return CustomFieldDefinitionPacketKind.Unknown;
		}
		else if (Raw == StaticStrings.Null.Other2)
		{
			return CustomFieldDefinitionPacketKind.Unknown;
		}
		else if (Raw == StaticStrings.Null.File)
		{
			return CustomFieldDefinitionPacketKind.Base64Blob;
		}
		else
		{
			return CustomFieldDefinitionPacketKind.Unknown;
		}
	}

	protected static string GetCustomFieldDate(string Input)
	{
		string Result = StaticHelpers.Empty;

		// Parsers run from the richest type down, and the first success decides the output form.
		// These overloads parse with the current culture, and input that none of them accepts
		// yields an empty string.
		if (DateTimeOffset.TryParse(Input, out DateTimeOffset Inner_DateTimeOffset))
		{
			Result = CustomFieldValuePacket.StringValue(Inner_DateTimeOffset);
		}
		else if (DateTime.TryParse(Input, out DateTime Inner_DateTime))
		{
			Result = CustomFieldValuePacket.StringValue(Inner_DateTime);
		}
		else if (DateOnly.TryParse(Input, out DateOnly Inner_DateOnly))
		{
			Result = CustomFieldValuePacket.StringValue(Inner_DateOnly);
		}

		return Result;
	}
}
