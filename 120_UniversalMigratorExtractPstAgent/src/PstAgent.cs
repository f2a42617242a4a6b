/*
 * Turns Outlook data files into migration records. GetItemsAsync finds .pst, .ost and .olm files
 * and yields each file object. It then walks every subfolder of that file through a new
 * PstAgentContext and sends each item, by its mapped type name, to Extract_* iterators. Those
 * iterators yield Person, CalendarEntry, Communication, Document and related child records. A
 * child record points to its parent through an ID that GetId builds from the same entry ID and the
 * parent's type-name tag, so a link holds only while both sides pass identical arguments. Records
 * stream out lazily, and for contacts, appointments and communications the main record comes
 * before the records that reference it.
 */
using System.IO;
using System.Buffers.Text;
using Independentsoft.Pst;
using Independentsoft.Pst.Extensions;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.DigitalAssets;
using UniversalMigrator.Storage.Contacts;
using UniversalMigrator.Storage.CalendarEntries;
using UniversalMigrator.Storage.Tasks;
using UniversalMigrator.Storage.Communications;
using UniversalMigrator.Storage.Notes;

namespace UniversalMigrator.Extract.Pst.Agents;

internal partial class PstAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// These properties are required and have init accessors, so the object initializer that
	/// creates the agent must supply every one, and none can change afterwards. The getters are
	/// protected, so only this class and derived classes can read them.
	/// </summary>
	public required Include_SourceFile_FullPath 			Include_SourceFile_FullPath { protected get; init; }
	public required Include_Contact 						Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress 			Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber 				Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactWebAddress 				Include_ContactWebAddress { protected get; init; }
	public required Include_ContactPostalAddress 			Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactCustomFieldValue 		Include_ContactCustomFieldValue { protected get; init; }
	public required Include_TaskEntry 						Include_TaskEntry { protected get; init; }
	public required Include_CalendarEntry 					Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }
	public required Include_Communication 					Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_DocumentFolder 					Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFolderNote 				Include_DocumentFolderNote { protected get; init; }
	public required Include_DocumentFile 					Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest 		Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath		Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// Passes each input through unchanged as a one-element sequence. The method has no await; the
	/// async iterator form only lets it match the base signature.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync( object Input, QueryExtractorInputContext InputContext )
	{
		yield return Input;
	}

	/// <summary>
	/// Drives the whole extraction: for each matching file, the file object is yielded first and
	/// then everything extracted from it, so a consumer always sees the source file before its
	/// contents.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// The mask names the three Outlook file extensions. Each file is enumerated and extracted
		// in full before the next one is requested.
		await foreach (var PstFile in Agent.QueryFilesAsync(Token, Mask: ["*.pst", "*.ost", "*.olm"]))
		{
			yield return PstFile;
			// Each file gets its own PstAgentContext, built from the repository and the file's
			// path. The extract methods below read its Folder and FolderPath.
			await foreach (var Item in this.ExtractItemsAsync(new PstAgentContext(this.Repository, PstFile.Path), Token))
				yield return Item;
		}
	}

	/// <summary>
	/// Walks every subfolder reachable from the context's root folder and sends each item to the
	/// extract iterators for its kind. Their results are re-yielded in call order, so the record
	/// order inside a case is fixed by the order of the calls.
	/// </summary>
	protected async IAsyncEnumerable<object> ExtractItemsAsync(PstAgentContext Context, CancellationToken Token)
	{
		// Only the folder enumeration receives the token directly. Items inside a folder come from
		// a synchronous GetItems call.
		await foreach (var Folder in Context.Folder.GetAllSubFoldersAsync(Token))
		{
			foreach (var Item in Folder.GetItems())
			{
				// The item's TypeText is mapped through
				// PstAgentReflection.ItemObjectTypeNamesByClassName to one of the case labels
				// below. The casts in each case assume the mapped name matches the item's runtime
				// class; a mismatch throws InvalidCastException.
				switch (PstAgentReflection.ItemObjectTypeNamesByClassName[Item.TypeText])
				{
					// For a communication, the Communication record comes first, then its
					// participant records (which carry its EntryID as CommunicationID), then the
					// document records.
					case "ApplicationCommunication":
						await foreach (var x in PstAgent.Extract_CommunicationAsync(Context, Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in PstAgent.Extract_CommunicationParticipatingEmailAddressAsync(Context, Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_CommunicationDocumentAsync(Context, Item).WithCancellation(Token))
							yield return x;
						break;

					case "Appointment":
						// The CalendarEntry is yielded before its participant records, which
						// reference it through a CalendarEntryID built with the same GetId
						// arguments.
						await foreach (var x in this.Extract_CalendarEntryAsync(Context, (Appointment)Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_CalendarEntryParticipatingEmailAsync(Context, (Appointment)Item).WithCancellation(Token))
							yield return x;
						break;

					case "Contact":
						// The Person comes first. Each of the five child iterators after it
						// computes the Person ID again with the same arguments, so its ContactID
						// matches PersonId.
						await foreach (var x in this.Extract_ContactAsync(Context, (Contact)Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_ContactPhoneAsync(Context, (Contact)Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_ContactEmailAsync(Context, (Contact)Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_ContactWebAsync(Context, (Contact)Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_ContactPostalAsync(Context, (Contact)Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_ContactCustomFieldValueAsync(Context, (Contact)Item).WithCancellation(Token))
							yield return x;
						break;

					case "Note":
						await foreach (var x in PstAgent.Extract_NoteAsync(Context, (Note)Item).WithCancellation(Token))
							yield return x;
						break;

					case "Task":
						await foreach (var x in PstAgent.Extract_TaskEntryAsync(Context, (Independentsoft.Pst.Task)Item).WithCancellation(Token))
							yield return x;
						break;

					case "Document":
						// Item is the declared type here, so this call binds at compile time to
						// the Item overload. The cast on the next call selects the Document
						// overload, which walks the attachments.
						await foreach (var x in this.Extract_DocumentFileAsync(Context, Item).WithCancellation(Token))
							yield return x;
						await foreach (var x in this.Extract_DocumentFileAsync(Context, (Document)Item).WithCancellation(Token))
							yield return x;
						break;

					// RSS items produce no records and no console output.
					case "RssItem":
						break;

					// Any other mapped name writes a fixed console line and moves on to the next
					// item without yielding anything.
					default:
						"Unhandled PST type ".WriteLineToConsole();
						break;
				}
			}
		}
	}

	/// <summary>
	/// Base64-encodes the entry ID and puts it ahead of the tags before Frame.AggregateId combines
	/// them. For example, entry ID bytes 01 02 03 become "AQID", and with the tag "Person" the
	/// parts are ["AQID", "Person"]. The same item therefore gets a separate parts list for each
	/// record kind, set by the tags.
	/// </summary>
	static string GetId(PstAgentContext Context, byte[] EntryId, params string[] Tags)
	{
		var v = Convert.ToBase64String(EntryId);

		return Frame.AggregateId([v, .. Tags]);
	}

	/// <summary>
	/// Builds the parts from the context's FolderPath, the numeric ID as text, and then the tags.
	/// For example, FolderPath "Inbox", Id 42 and tag "Note" give ["Inbox", "42", "Note"].
	/// </summary>
	static string GetId(PstAgentContext Context, long Id, params string[] Tags)
	{
		List<string> Parts = [];
		Parts.Add(Context.FolderPath);
		Parts.Add($"{Id}");
		Parts.AddRange(Tags);
		return Frame.AggregateId(Parts);
	}

	/// <summary>
	/// Item and Folder IDs both go through the entry-ID overload, so folders and items share one
	/// key scheme. Only the tags, such as nameof(DocumentFolder) versus nameof(Person), tell the
	/// record kinds apart.
	/// </summary>
	static string GetId(PstAgentContext Context, Item Input, params string[] Tags) => PstAgent.GetId(Context, Input.EntryId, [.. Tags]);
	static string GetId(PstAgentContext Context, Folder Input, params string[] Tags) => PstAgent.GetId(Context, Input.EntryId, [.. Tags]);

	/// <summary>
	/// Uses a string-table entry when the item has no subject.
	/// </summary>
	static string GetSubject(Item Input) => Input.Subject ?? Strings.StringTable.Text26();
	/// <summary>
	/// Body is listed before BodyHtmlText among the candidates passed to WhereIsNotBlank and
	/// Coalesce. The trailing ! only silences the nullable warning; it does not make the result
	/// non-null.
	/// </summary>
	static string GetDescription(Item Input) => new string?[] { Input.Body, Input.BodyHtmlText }.WhereIsNotBlank().Coalesce()!;

	/// <summary>
	/// Yields one CalendarEntry. The description is wrapped in a paragraph tag, and
	/// DocumentFolderID uses the parent folder with the DocumentFolder tag, the same formula
	/// Extract_DocumentFolderAsync uses for that folder's own ID.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_CalendarEntryAsync(PstAgentContext Context, Appointment Input)
	{
		yield return new CalendarEntry(null!)
		{
			CalendarEntryId = PstAgent.GetId(Context, Input, nameof(CalendarEntry)),
			CalendarEntrySubject = Input.Subject,
			CalendarEntryNotes = $"<p>{PstAgent.GetDescription(Input)}</p>",
			DocumentFolderID = PstAgent.GetId(Context, Input.ParentFolder, nameof(DocumentFolder)),
		};
	}

	/// <summary>
	/// Chooses the participant role only from the parent folder's subject, compared
	/// case-insensitively. Either role uses the appointment's sender address.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_CalendarEntryParticipatingEmailAsync(PstAgentContext Context, Appointment Input)
	{
		var Folder = Input.ParentFolder!;

		// Appointments stored in the Calendar folder produce no participant record.
		if (Folder.Subject!.EqualsIgnoreCase("Calendar"))
			yield break;

		// In Sent Items, the sender is recorded as the Organizer.
		if (Folder.Subject!.EqualsIgnoreCase("Sent Items"))
		{
			// Sent by me
			yield return new CalendarEntryParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, $"{Input.SenderEmailAddress}"),
				ParticipantTypeCode	= "Organizer",
				EmailAddressText	= Input.SenderEmailAddress,
				CalendarEntryID		= PstAgent.GetId(Context, Input, nameof(CalendarEntry))
			};
		}

		// In Inbox, the sender is recorded as an Attendee. Any folder name other than these three
		// yields nothing.
		if (Folder.Subject!.EqualsIgnoreCase("Inbox"))
		{
			// Sent to me
			yield return new CalendarEntryParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, $"{Input.SenderEmailAddress}"),
				ParticipantTypeCode	= "Attendee",
				EmailAddressText	= Input.SenderEmailAddress,
				CalendarEntryID		= PstAgent.GetId(Context, Input, nameof(CalendarEntry))
			};
		}
	}

	/// <summary>
	/// Maps the contact's name, title, profession, company and category onto a Person. PersonId
	/// uses the Person tag, which every contact child record repeats for its ContactID.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_ContactAsync(PstAgentContext Context, Contact Input)
	{
		yield return new Person(null!)
		{
			PersonId 				= PstAgent.GetId(Context, Input, nameof(Person)),
			GivenName 				= Input.GivenName,
			MiddleName 				= Input.MiddleName,
			FamilyName 				= Input.Surname,
			DisplayName 			= Input.DisplayName,
			Prefix 					= Input.Title,
			NickName 				= Input.NickName,
			Occupation 				= Input.Profession,
			Organization 			= Input.CompanyName,
			category 				= Input.Category!,
			DocumentFolderID		= PstAgent.GetId(Context, Input.ParentFolder!, nameof(DocumentFolder)),
		};
	}

	/// <summary>
	/// Yields one record for each non-null number, in the order business, business fax, primary,
	/// mobile, car. Each ID is built from the number text plus a label tag.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_ContactPhoneAsync(PstAgentContext Context, Contact Input)
	{
		if (Input.BusinessTelephoneNumber is not null)
			yield return new ContactPhoneNumber(null!)
			{
				PhoneNumberId 			= PstAgent.GetId(Context, Input, $"{Input.BusinessTelephoneNumber}", "Business"),
				PhoneNumberUseCode 		= "Business",
				PhoneNumberText 		= Input.BusinessTelephoneNumber,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.BusinessFax is not null)
			yield return new ContactPhoneNumber(null!)
			{
				PhoneNumberId 			= PstAgent.GetId(Context, Input, $"{Input.BusinessFax}", "Business"),
				PhoneNumberUseCode 		= "BizFax",
				PhoneNumberText 		= Input.BusinessFax,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.PrimaryTelephoneNumber is not null)
			yield return new ContactPhoneNumber(null!)
			{
				PhoneNumberId 			= PstAgent.GetId(Context, Input, $"{Input.PrimaryTelephoneNumber}", "Primary"),
				PhoneNumberUseCode 		= "Primary",
				PhoneNumberText 		= Input.PrimaryTelephoneNumber,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.MobileTelephoneNumber is not null)
			yield return new ContactPhoneNumber(null!)
			{
				PhoneNumberId 			= PstAgent.GetId(Context, Input, $"{Input.MobileTelephoneNumber}", "Mobile"),
				PhoneNumberUseCode 		= "Mobile",
				PhoneNumberText 		= Input.MobileTelephoneNumber,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.CarTelephoneNumber is not null)
			yield return new ContactPhoneNumber(null!)
			{
				PhoneNumberId 			= PstAgent.GetId(Context, Input, $"{Input.CarTelephoneNumber}", "Car"),
				PhoneNumberUseCode 		= "Car",
				PhoneNumberText 		= Input.CarTelephoneNumber,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};
	}

	private async IAsyncEnumerable<object> Extract_ContactEmailAsync(PstAgentContext Context, Contact Input)
	{
		// Yields one record per email entry. The use code joins "Email" with the entry's ID (an ID
		// of 1 gives "Email1"), and the record ID is keyed on the display name rather than the
		// SMTP address.
		foreach (var Email in Input.EmailAddresses.MakeEmpty())
			yield return new ContactEmailAddress(null!)
			{
				EmailAddressId 				= PstAgent.GetId(Context, Input, $"{Email.DisplayName}", "Email"),
				Address						= Email.SmtpAddress,
				DisplayName 				= Email.DisplayName,
				EmailAddressUseCode			= $"Email{Email.ID}",
				ContactID					= PstAgent.GetId(Context, Input, nameof(Person))
			};
	}

	private async IAsyncEnumerable<object> Extract_ContactWebAsync(PstAgentContext Context, Contact Input)
	{
		// At most one web address is produced, always labelled Business.
		if (Input.WebPage is not null)
			yield return new ContactWebAddress(null!)
			{
				WebAddressId 			= PstAgent.GetId(Context, Input, $"{Input.WebPage}", "Business"),
				WebAddressUseCode 		= "Business",
				WebAddressText 			= Input.WebPage,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};
	}

	private async IAsyncEnumerable<object> Extract_ContactPostalAsync(PstAgentContext Context, Contact Input)
	{
		// The Home, Work and Other free-text addresses each yield a record when present, with no
		// parsing into parts.
		if (Input.HomeAddress is not null)
			yield return new ContactPostalAddress(null!)
			{
				PostalAddressId 		= PstAgent.GetId(Context, Input, $"{Input.HomeAddress}", "Home"),
				PostalAddressUseCode 	= "Home",
				PostalAddressText 		= Input.HomeAddress,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.WorkAddress is not null)
			yield return new ContactPostalAddress(null!)
			{
				PostalAddressId 		= PstAgent.GetId(Context, Input, $"{Input.WorkAddress}", "Work"),
				PostalAddressUseCode 	= "Work",
				PostalAddressText 		= Input.WorkAddress,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.OtherAddress is not null)
			yield return new ContactPostalAddress(null!)
			{
				PostalAddressId 		= PstAgent.GetId(Context, Input, $"{Input.OtherAddress}", "Other"),
				PostalAddressUseCode 	= "Other",
				PostalAddressText 		= Input.OtherAddress,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		// MailingAddressNumber 1 adds a structured Business address and 2 adds a structured Home
		// address; any other value adds none. A structured Home record can appear alongside the
		// free-text Home record above. Street, city, state and postal code are joined with ", "
		// (for example "1 Main St, Springfield, IL, 12345"), but the state is kept only in that
		// joined text.
		if (Input.MailingAddressNumber == 1)
			yield return new ContactPostalAddress(null!)
			{
				PostalAddressId 		= PstAgent.GetId(Context, Input, $"{Input.BusinessAddressStreet}", "Business"),
				PostalAddressUseCode 	= "Business",
				PostalAddressText 		= string.Join(", ", new string?[] { Input.BusinessAddressStreet, Input.BusinessAddressCity, Input.BusinessAddressState, Input.BusinessAddressPostalCode }.WhereIsNotBlank()),
				AddressLine1			= Input.BusinessAddressStreet,
				CityName				= Input.BusinessAddressCity,
				PostalCode				= Input.BusinessAddressPostalCode,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};

		if (Input.MailingAddressNumber == 2)
			yield return new ContactPostalAddress(null!)
			{
				PostalAddressId 		= PstAgent.GetId(Context, Input, $"{Input.HomeAddressStreet}", "Home"),
				PostalAddressUseCode 	= "Home",
				PostalAddressText 		= string.Join(", ", new string?[] { Input.HomeAddressStreet, Input.HomeAddressCity, Input.HomeAddressState, Input.HomeAddressPostalCode }.WhereIsNotBlank()),
				AddressLine1			= Input.HomeAddressStreet,
				CityName				= Input.HomeAddressCity,
				PostalCode				= Input.HomeAddressPostalCode,
				ContactID				= PstAgent.GetId(Context, Input, nameof(Person))
			};
	}

	/// <summary>
	/// Each non-null contact property below becomes one custom field value, named after the
	/// property, with ApplicationId "Outlook" and the entity type name "Contact". The ID uses the
	/// value text plus the field name as tags.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_ContactCustomFieldValueAsync(PstAgentContext Context, Contact Input)
	{
		if (Input.AccountName is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.AccountName}", "AccountName"),
				CustomFieldName 		= "AccountName",
				CustomFieldValue 		= Input.AccountName,
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};

		if (Input.AdministratorsMailbox is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.AdministratorsMailbox}", "AdministratorsMailbox"),
				CustomFieldName 		= "AdministratorsMailbox",
				CustomFieldValue 		= Input.AdministratorsMailbox,
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};

		if (Input.AlternateRecipient is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.AlternateRecipient}", "AlternateRecipient"),
				CustomFieldName 		= "AlternateRecipient",
				CustomFieldValue 		= Input.AlternateRecipient,
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};

		// ArchiveDate is turned into text by string interpolation, both for the ID tag and for the
		// stored value.
		if (Input.ArchiveDate is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.ArchiveDate}", "ArchiveDate"),
				CustomFieldName 		= "ArchiveDate",
				CustomFieldValue 		= $"{Input.ArchiveDate}",
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};

		if (Input.VeryFirstRefNumberInfo is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.VeryFirstRefNumberInfo}", "VeryFirstRefNumberInfo"),
				CustomFieldName 		= "VeryFirstRefNumberInfo",
				CustomFieldValue 		= Input.VeryFirstRefNumberInfo,
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};

		if (Input.YomiFirstName is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.YomiFirstName}", "YomiFirstName"),
				CustomFieldName 		= "YomiFirstName",
				CustomFieldValue 		= Input.YomiFirstName,
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};

		if (Input.YomiCompanyName is not null)
			yield return new ContactCustomFieldValue(null!)
			{
				CustomFieldId 			= PstAgent.GetId(Context, Input, $"{Input.YomiCompanyName}", "YomiCompanyName"),
				CustomFieldName 		= "YomiCompanyName",
				CustomFieldValue 		= Input.YomiCompanyName,
				ApplicationId			= "Outlook",
				ExtendedEntityTypeName	= $"{nameof(Contact)}",
				ExtendedEntityId		= ""
			};
	}

	private async IAsyncEnumerable<object> Extract_CommunicationDocumentAsync(PstAgentContext Context, Item Input)
	{
		yield break;
	}

	private async IAsyncEnumerable<object> Extract_DocumentFileAsync(PstAgentContext Context, Item Input)
	{
		yield break;
	}

	/// <summary>
	/// Visits attachments 0 through AttachmentCount - 1 and passes the position down as Index. The
	/// checked cast throws OverflowException if an index ever exceeds int.MaxValue.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_DocumentFileAsync(PstAgentContext Context, Document Input)
	{
		for (var Index = 0L; Index < Input.AttachmentCount; Index++)
		{
			await foreach (var Frame in this.Extract_DocumentFilesAsync(Context, Input, Input.GetAttachment(checked((int)Index)), Index))
				yield return Frame;
		}
	}

	/// <summary>
	/// Turns one attachment into a managed stream plus Communication, Document and DocumentFile
	/// records. S/MIME attachments expand into one set per decoded file. Other attachments are
	/// handled only at position 0 and yield a single set.
	/// </summary>
	private async IAsyncEnumerable<object> Extract_DocumentFilesAsync(PstAgentContext Context, Document Document, Attachment? Input, long Index)
	{
		// Some documents may include placeholder or empty attachments – skip them
		if (Input is null)
			yield break;

		// IsSmime reports the decoded files through its out list. The branch runs once for each
		// entry in that list.
		if (Input.IsSmime(out var DocumentTempoaryFiles))
		{
			// Some clients may use intermediate attachment nodes to carry encrypted payloads
			
			var FileCounter = 0;
			foreach (var DocumentTempoaryFile in DocumentTempoaryFiles)
			{
				// Post-increment numbers the files from 0, so the first decoded file is 0 and the
				// second is 1.
				var FileNumber = FileCounter++;
				// The using declaration sits inside the loop body, so this stream is disposed when
				// the enumerator moves past the last record of this file. A consumer must read the
				// stream before asking for the next file's records.
				using var Stream = await DocumentTempoaryFile.ToMemoryStreamAsync();

				yield return new DigitalAsset_ManagedStream("DigitalAsset_ManagedStream")
				{
					FileName					= (DocumentTempoaryFile.Name is not null) ? DocumentTempoaryFile.Name : "",
					FilePath					= (DocumentTempoaryFile.Folder is not null) ? $"{DocumentTempoaryFile.Folder}" : "",
					AssetType					= "document",
					Stream						= Stream,
				};

				// The Communication ID combines the document's entry ID, the attachment's Id and
				// the Communication tag. This keeps it separate from the ID
				// Extract_CommunicationAsync gives a message, which carries only the Communication
				// tag.
				if (Document.ParentFolder is not null)
					yield return new Communication(null!)
					{
						BCCList					= null,
						CCList					= null,
						ToList					= null,
						Subject					= Input.LongFileName,
						Body					= null,
						EntryID 				= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(Communication)),
						DateReceived			= Input.GetCreationTime(),
						DateSent				= null,
						CommunicationType		= null,
						Category				= nameof(Document),
						CommunicationDirection	= null,
						ConversationTopic		= null,
						MessageTypeCode			= null,
						SenderEmailAddressId	= null,
						SenderName				= null,
						NativeMessageId			= null,
						EntityLocationID		= null,
						SupplementalContent		= null,
					};

				// With exactly one decoded file, the IDs carry no file number and a
				// CommunicationRelatedDocumentFile link is also emitted.
				if (DocumentTempoaryFiles.Count == 1)
				{
					// The link's DocumentFileId is built from the same arguments as the
					// DocumentFileID of the DocumentFile record yielded below, so the two match.
					if (Input.ParentFolder is not null && Document.ParentFolder is not null)
						yield return new CommunicationRelatedDocumentFile(null!)
						{
							CommunicationRelatedDocumentFileId	= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(CommunicationRelatedDocumentFile)),
							DocumentFileId						= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(DocumentFile), $"{Index}"),
							EntryID 							= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(CommunicationRelatedDocumentFile)),
						};

					if (Input.ParentFolder is not null && Document.ParentFolder is not null)
						yield return new Document(null!)
						{
							DocumentDescription					= (Input.ShortFileName is not null) ? Input.ShortFileName : Input.LongFileName,
							DocumentName						= (Input.LongFileName is not null) ? Input.LongFileName : Input.ShortFileName,
							DocumentFolderID					= PstAgent.GetId(Context, Document.ParentFolder!, nameof(DocumentFolder)),
							RelatedCommunicationsIDList			= null,
							ContentTypeCode						= null,
							EntryTypeName 						= nameof(Document),
							SupplementalContent					= null,
						};

					if (Input.ParentFolder is not null && Document.ParentFolder is not null)
						yield return new DocumentFile(null!)
						{
							DocumentFileID						= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(DocumentFile), $"{Index}"),
							DocumentID							= PstAgent.GetId(Context, Document, nameof(Document), $"{Index}"),
							StreamID							= null,
						};
				}
				else
				{
					// With several decoded files, no link record is yielded, and each ID gets
					// FileNumber appended. For example, attachment Index 2 with two files gives
					// DocumentFile tags ending in "2","0" and "2","1".
					if (Input.ParentFolder is not null && Document.ParentFolder is not null)
						yield return new Document(null!)
						{
							DocumentDescription					= (Input.ShortFileName is not null) ? Input.ShortFileName : Input.LongFileName,
							DocumentName						= (Input.LongFileName is not null) ? Input.LongFileName : Input.ShortFileName,
							DocumentFolderID					= PstAgent.GetId(Context, Document.ParentFolder!, nameof(DocumentFolder)),
							RelatedCommunicationsIDList			= null,
							ContentTypeCode						= null,
							EntryTypeName 						= nameof(Document),
							SupplementalContent					= null,
						};

					if (Input.ParentFolder is not null && Document.ParentFolder is not null)
						yield return new DocumentFile(null!)
						{
							DocumentFileID						= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(DocumentFile), $"{Index}", $"{FileNumber}"),
							DocumentID							= PstAgent.GetId(Context, Document, nameof(Document), $"{Index}", $"{FileNumber}"),
							StreamID							= null,
						};
				}
			}
		}
		else
		{
			// For a non-S/MIME attachment, only the first attachment of the document produces
			// output, and the others yield nothing.
			if (Index != 0)
				yield break;
			
			// The attachment is written out by Input.ToTempoaryFileAsync, whose call is passed to
			// GetItemAsync together with the full path of the system temp folder. Both this stream
			// and the memory copy below live until the enumeration of this attachment ends or is
			// disposed.
			using var DocumentStream = await PstAgent.GetItemAsync(() => Input.ToTempoaryFileAsync()
				, Path.GetFullPath(Path.GetTempPath()));

			using var Stream = await DocumentStream.ToMemoryStreamAsync();

			// Unlike the S/MIME branch, the asset is named after the document's subject and its
			// parent folder's subject, not after the attachment.
			yield return new DigitalAsset_ManagedStream("DigitalAsset_ManagedStream")
			{
				FileName					= (Document.Subject is not null) ? Document.Subject : "",
				FilePath					= (Document.ParentFolder!.Subject is not null) ? $"{Document.ParentFolder!.Subject}" : "",
				AssetType					= "document",
				Stream						= Stream,
			};

			if (Document.ParentFolder is not null)
				yield return new Communication(null!)
				{
					BCCList					= null,
					CCList					= null,
					ToList					= null,
					Subject					= Document.Subject,
					Body					= null,
					EntryID 				= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(Communication)),
					DateReceived			= Input.GetCreationTime(),
					DateSent				= null,
					CommunicationType		= null,
					Category				= nameof(Document),
					CommunicationDirection	= null,
					ConversationTopic		= null,
					MessageTypeCode			= null,
					SenderEmailAddressId	= null,
					SenderName				= null,
					NativeMessageId			= null,
					EntityLocationID		= null,
					SupplementalContent		= null,
				};

			// The DocumentFileId here and the DocumentFileID of the DocumentFile record below use
			// identical arguments, which keeps the link consistent.
			if (Input.ParentFolder is not null && Document.ParentFolder is not null)
				yield return new CommunicationRelatedDocumentFile(null!)
				{
					CommunicationRelatedDocumentFileId	= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(CommunicationRelatedDocumentFile)),
					DocumentFileId						= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(DocumentFile), $"{Index}"),
					EntryID 							= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(CommunicationRelatedDocumentFile)),
				};

			if (Input.ParentFolder is not null && Document.ParentFolder is not null)
				yield return new Document(null!)
				{
					DocumentDescription					= (Document.Subject is not null) ? Document.Subject : Document.Subject,
					DocumentName						= (Document.Subject is not null) ? Document.Subject : Document.Subject,
					DocumentFolderID					= PstAgent.GetId(Context, Document.ParentFolder!, nameof(DocumentFolder)),
					RelatedCommunicationsIDList			= null,
					ContentTypeCode						= null,
					EntryTypeName 						= nameof(Document),
					SupplementalContent					= null,
				};

			if (Input.ParentFolder is not null && Document.ParentFolder is not null)
				yield return new DocumentFile(null!)
				{
					DocumentFileID						= PstAgent.GetId(Context, Document, $"{Input.Id}", nameof(DocumentFile), $"{Index}"),
					DocumentID							= PstAgent.GetId(Context, Document, nameof(Document), $"{Index}"),
					StreamID							= null,
				};
		}
	}

	/// <summary>
	/// Builds the single Communication record for a message item. Every field filled through string
	/// interpolation becomes an empty string rather than null when the source property is null.
	/// Body comes from GetDescription, and the item's creation time serves as DateReceived.
	/// </summary>
	private static async IAsyncEnumerable<Frame> Extract_CommunicationAsync(PstAgentContext Context, Item Input)
	{
		yield return new Communication(null!)
		{
			BCCList					= null,
			CCList					= null,
			ToList					= null,
			Subject					= Input.Subject,
			Body					= PstAgent.GetDescription(Input),
			EntryID 				= PstAgent.GetId(Context, Input, nameof(Communication)),
			DateReceived			= Input.GetCreationTime(),
			DateSent				= null,
			CommunicationType		= null,
			Category				= $"{Input.Categories}",
			CommunicationDirection	= null,
			ConversationTopic		= $"{Input.ConversationTopic}",
			MessageTypeCode			= $"{Input.MessageClass}",
			SenderEmailAddressId	= $"{Input.SenderEmailAddress}",
			SenderName				= $"{Input.SenderName}",
			NativeMessageId			= $"{Input.InternetMessageID}",
			InReplyToNativeMessageId= $"{Input.InReplyToID}",
			EntityLocationID		= null,
			SupplementalContent		= null,
		};
	}

	/// <summary>
	/// Emits one participant record per non-empty value, each tied to the message through the
	/// Communication-tagged ID. Interpolating a value turns null into "", so the Length checks skip
	/// both null and empty values.
	/// </summary>
	private static async IAsyncEnumerable<Frame> Extract_CommunicationParticipatingEmailAddressAsync(PstAgentContext Context, Item Input)
	{
		// The conversation topic is stored as a participant with code TOPIC.
		if ($"{Input.ConversationTopic}".Length != 0)
			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, $"{Input.ConversationTopic}"),
				ParticipantTypeCode	= "TOPIC",
				EmailAddressText	= $"{Input.ConversationTopic}",
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};

		if ($"{Input.SenderEmailAddress}".Length != 0)
			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, $"{Input.SenderEmailAddress}"),
				ParticipantTypeCode	= "FROM",
				EmailAddressText	= $"{Input.SenderName} <{Input.SenderEmailAddress}>",
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};

		// DisplayTo and DisplayBCC are joined with ";" and split, and empty pieces are skipped.
		// Pieces are not trimmed, so "Ann; Bob" with no BCC gives "Ann" and " Bob". Names from
		// DisplayBCC are also labelled TO.
		if ($"{Input.DisplayTo};{Input.DisplayBCC}".Length != 0)
			foreach (var TMP in $"{Input.DisplayTo};{Input.DisplayBCC}".Split(';'))
			{
				if (TMP.Length == 0)
					continue;

				yield return new CommunicationParticipatingEmailAddress(null!)
				{
					EmailAddressID 		= PstAgent.GetId(Context, Input, TMP),
					ParticipantTypeCode	= "TO",
					EmailAddressText	= TMP,
					CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
				};
			}

		// DisplayCC is split on ";" the same way, and empty pieces are skipped.
		if ($"{Input.DisplayCC}".Length != 0)
			foreach (var TMP in $"{Input.DisplayCC}".Split(';'))
			{
				if (TMP.Length == 0)
					continue;

				yield return new CommunicationParticipatingEmailAddress(null!)
				{
					EmailAddressID 		= PstAgent.GetId(Context, Input, TMP),
					ParticipantTypeCode	= "CC",
					EmailAddressText	= TMP,
					CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
				};
			}

		// Each pair below holds an address type and an address. Each non-empty element becomes its
		// own record with the same code, so an SMTP type and its address give two RECEIVEDBY
		// records, one whose text is the type string.
		foreach (var TMP in new string?[] { Input.ReceivedByAddressType, $"{Input.ReceivedByEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "RECEIVEDBY",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.SentRepresentingAddressType, $"{Input.SentRepresentingEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "SENTREPRESENTING",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.ReceivedRepresentingAddressType, $"{Input.ReceivedRepresentingEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "RECEIVEDREPRESENTING",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.ReadReceiptAddressType, $"{Input.ReadReceiptEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "RECEIPT",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.NonSendableBCCAddressType, $"{Input.NonSendableBCCEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "NONSENDABLEBCC",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.NonSendableCCAddressType, $"{Input.NonSendableCCEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "NONSENDABLECC",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.NonSendableToAddressType, $"{Input.NonSendableToEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "NONSENDABLETO",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.OriginalSenderAddressType, $"{Input.OriginalSenderEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "ORIGINALSENDER",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		foreach (var TMP in new string?[] { Input.OriginalSentRepresentingAddressType, $"{Input.OriginalSentRepresentingEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "ORIGINALSENTREPRESENTING",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		// The SENDER record for the address gets the same EmailAddressID as the FROM record above,
		// because both pass SenderEmailAddress as the only tag.
		foreach (var TMP in new string?[] { Input.SenderAddressType, $"{Input.SenderEmailAddress}" })
		{
			if ($"{TMP}".Length == 0)
				continue;

			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, TMP!),
				ParticipantTypeCode	= "SENDER",
				EmailAddressText	= TMP,
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
		}

		// The current version author's name is recorded under the code CURRENTVERSION when it is
		// non-empty.
		if ($"{Input.CurrentVersionAuthorName}".Length != 0)
			yield return new CommunicationParticipatingEmailAddress(null!)
			{
				EmailAddressID 		= PstAgent.GetId(Context, Input, $"{Input.CurrentVersionAuthorName}"),
				ParticipantTypeCode	= "CURRENTVERSION",
				EmailAddressText	= $"{Input.CurrentVersionAuthorName}",
				CommunicationID		= PstAgent.GetId(Context, Input, nameof(Communication))
			};
	}

	/// <summary>
	/// Builds one DocumentFolder record from a folder and its full path. Its DocumentFolderID uses
	/// the same formula that calendar entries, contacts and documents use for their
	/// DocumentFolderID, so those records resolve to this folder.
	/// </summary>
	private static async IAsyncEnumerable<Frame> Extract_DocumentFolderAsync(PstAgentContext Context, Folder Input, ImmutableArray<string> FullFolderPath)
	{
		yield return new DocumentFolder(null!)
		{
			DocumentFolderID 		= PstAgent.GetId(Context, Input, nameof(DocumentFolder)),
			ParentDocumentFolderID	= (Input.ParentFolder is null) ? null : PstAgent.GetId(Context, Input.ParentFolder, nameof(DocumentFolder)),
			DocumentFolderPath		= FullFolderPath,
			DocumentFolderName		= Input.Subject!,
			DocumentFolderNotes		= 
@$"Content Count: {Input.ContentCount}
Unread Item Count: {Input.UnreadItemCount}
Message Size: {Input.MessageSize}
Folder ID: {Input.FolderId}
Type: {Input.Type}
Item Counts: {Input.ItemCount}
Has Subfolders: {Input.HasSubfolders}
Comment: {Input.Comment}
",
		};
	}
}
