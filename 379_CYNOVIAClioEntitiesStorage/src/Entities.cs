using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Entities.Storage;

/// <summary>
/// Stores a conversation message with its sender, document and conversation reduced to ids. The
/// linked records must be looked up in their own storage.
/// </summary>
public class ConversationMessageStorage :
	StorageBase<long, ConversationMessageJson
	>,
	IDocument_Id,
	IConversation_Id
{
	public string Body { get; set; }
	public long? Sender_Id { get; set; }
	public long? Document_Id { get; set; }
	public long? Conversation_Id { get; set; }

	public override void From(ConversationMessageJson Item)
	{
		// The base fields are set first; each field below is then copied as is. A missing nested
		// link becomes a null id rather than an exception.
		base.From(Item);
		Body = Item.Body;
		Sender_Id = Item.Sender?.Id;
		Document_Id = Item.Document?.Id;
		Conversation_Id = Item.Conversation?.Id;
	}
}

/// <summary>
/// The first and last messages are kept only as ids, so showing them takes a lookup in
/// ConversationMessageStorage.
/// </summary>
public class ConversationStorage :
	StorageBase<long, ConversationJson
	>,
	IMatter_Id
{
	public string Subject { get; set; }
	public long? First_Message_Id { get; set; }
	public long? Last_Message_Id { get; set; }
	public long? Matter_Id { get; set; }

	public override void From(ConversationJson Item)
	{
		base.From(Item);
		Subject = Item.Subject;
		// Either end can be null when the JSON omits it. Both ids are overwritten on every call,
		// so the stored values always match the latest item.
		First_Message_Id = Item.First_Message?.Id;
		Last_Message_Id = Item.Last_Message?.Id;
		Matter_Id = Item.Matter?.Id;
	}
}

public class CreditCardStorage :
	StorageBase<long, CreditCardJson
	>,
	IUser_Id,
	IContact_Id
{
	public string Number { get; set; }
	public string Expiry_Month { get; set; }
	public string Expiry_Year { get; set; }
	public CreditCardType Card_Type { get; set; }
	public long? User_Id { get; set; }
	public long? Contact_Id { get; set; }
	public long? Account_Id { get; set; }

	/// <summary>
	/// Copies the card fields as the JSON gives them, with no parsing. Expiry month and year stay
	/// strings, so their formatting is whatever the source sent.
	/// </summary>
	public override void From(CreditCardJson Item)
	{
		base.From(Item);
		Number = Item.Number;
		Expiry_Month = Item.Expiry_Month;
		Expiry_Year = Item.Expiry_Year;
		Card_Type = Item.Card_Type;
		User_Id = Item.User?.Id;
		Contact_Id = Item.Contact?.Id;
		Account_Id = Item.Account?.Id;
	}
}

public class CreditMemoStorage :
	StorageBase<long, CreditMemoJson
	>,
	IUser_Id,
	IContact_Id
{
	public DateTimeOffset? Date { get; set; }
	public decimal Amount { get; set; }
	public string Description { get; set; }
	public bool Discount { get; set; }
	public DateTimeOffset? Voided_At { get; set; }
	/// <summary>
	/// The user who created the record. 
	/// Generally this is the user who last updated the record, unless it has been changed via the website or API. 
	/// If the record is automatically created, (eg. via an email address,) this field will contain the contact generated for that email address.
	/// </summary>
	public long? User_Id { get; set; }
	public long? Contact_Id { get; set; }

	/// <summary>
	/// Amount is a non-nullable decimal, so a value the JSON leaves out is stored as whatever the
	/// model holds (0 by default), not null. Voided_At stays null until the memo is voided.
	/// </summary>
	public override void From(CreditMemoJson Item)
	{
		base.From(Item);
		Date = Item.Date;
		Amount = Item.Amount;
		Description = Item.Description;
		Discount = Item.Discount;
		Voided_At = Item.Voided_At;
		User_Id = Item.User?.Id;
		Contact_Id = Item.Contact?.Id;
	}
}

public class CurrencyStorage :
	StorageBase<long, CurrencyJson>
{
	public string Code { get; set; }
	public string Sign { get; set; }

	public override void From(CurrencyJson Item)
	{
		base.From(Item);
		Code = Item.Code;
		Sign = Item.Sign;
	}
}

public class CustomActionStorage :
	StorageBase<long, CustomActionJson>
{
	public string Label { get; set; }
	public string Target_Url { get; set; }
	public CustomActionUiReference UI_Reference { get; set; }

	public override void From(CustomActionJson Item)
	{
		base.From(Item);
		Label = Item.Label;
		Target_Url = Item.Target_Url;
		UI_Reference = Item.UI_Reference;
	}
}

public class CustomFieldDefinitionStorage :
	StorageBase<long, CustomFieldDefinitionJson>
{
	/// <summary>
	/// The name of the custom field.
	/// </summary>
	public string Name { get; set; }
	/// <summary>
	/// Describes how the custom field applies to either Contacts or Matters.
	/// </summary>
	public ContactOrMatterType Parent_Type { get; set; }
	/// <summary>
	/// Identifies what data type is valid for a custom field.
	/// </summary>
	public CustomFieldDefinitionJsonFieldType Field_Type { get; set; }
	/// <summary>
	/// Indicates if the custom field is displayed in the UI.
	/// </summary>
	public bool Displayed { get; set; }
	/// <summary>
	/// Indicates if the custom field has been deleted.
	/// </summary>
	public bool Deleted { get; set; }
	/// <summary>
	/// Indicates if the custom field requires a value.
	/// </summary>
	public bool Required { get; set; }
	/// <summary>
	/// The order that the custom field is displayed relative to others.
	/// </summary>
	public long Display_Order { get; set; }

	public override void From(CustomFieldDefinitionJson Item)
	{
		// Display_Order is copied unchanged. Sorting definitions relative to each other is left to
		// readers of this record.
		base.From(Item);
		Name = Item.Name;
		Parent_Type = Item.Parent_Type;
		Field_Type = Item.Field_Type;
		Displayed = Item.Displayed;
		Deleted = Item.Deleted;
		Required = Item.Required;
		Display_Order = Item.Display_Order;
	}
}

public class CustomFieldGroupStorage :
	StorageBase<long, CustomFieldGroupJson>
{
	/// <summary>
	/// The name of the custom field group.
	/// </summary>
	public string Name { get; set; }
	/// <summary>
	/// Describes how the custom field group applies to either Contacts or Matters.
	/// </summary>
	public ContactOrMatterType Parent_Type { get; set; }
	/// <summary>
	/// Indicates if the custom field group is displayed in the UI.
	/// </summary>
	public bool Displayed { get; set; }

	public override void From(CustomFieldGroupJson Item)
	{
		base.From(Item);
		Name = Item.Name;
		Parent_Type = Item.Parent_Type;
		Displayed = Item.Displayed;
	}
}

public class DamageStorage :
	StorageBase<long, DamageJson
	>
{
	public decimal Amount { get; set; }
	public DamageJsonType Damage_Type { get; set; }
	public string Description { get; set; }
	public long? Matter_Id { get; set; }

	/// <summary>
	/// The damage keeps its matter only as an id; Matter_Id is null when the JSON has no matter.
	/// </summary>
	public override void From(DamageJson Item)
	{
		base.From(Item);
		Amount = Item.Amount;
		Damage_Type = Item.Damage_Type;
		Description = Item.Description;
		Matter_Id = Item.Matter?.Id;
	}
}

public class DocumentAutomationStorage :
	StorageBase<long, DocumentAutomationJson
	>,
	IMatter_Id,
	IDocument_Template_Id
{
	public DocumentAutomationState State { get; set; }
	public string FileName { get; set; }
	public long? Matter_Id { get; set; }
	public long? Document_Template_Id { get; set; }

	public override void From(DocumentAutomationJson Item)
	{
		// State and FileName are copied as they stand; the matter and template are reduced to ids.
		base.From(Item);
		State = Item.State;
		FileName = Item.FileName;
		Matter_Id = Item.Matter?.Id;
		Document_Template_Id = Item.Document_Template?.Id;
	}
}

public class DocumentCategoryStorage :
	StorageBase<long, DocumentCategoryJson
	>
{
	public string Name { get; set; }

	public override void From(DocumentCategoryJson Item)
	{
		base.From(Item);
		Name = Item.Name;
	}
}

public class DocumentCommentStorage :
	StorageBase<long, DocumentCommentJson>,
	IDocumentComment
{
	public string Message { get; set; }
	/// <summary>
	/// The user who created the record. 
	/// Generally this is the user who last updated the record, unless it has been changed via the website or API. 
	/// If the record is automatically created, (eg. via an email address,) this field will contain the contact generated for that email address.
	/// </summary>
	public long? Creator_Id { get; set; }
	public long? Document_Version_Id { get; set; }

	/// <summary>
	/// The comment is tied to a document version, not to the document; the document itself is
	/// reached through that version's record.
	/// </summary>
	public override void From(DocumentCommentJson Item)
	{
		base.From(Item);
		Message = Item.Message;
		Creator_Id = Item.Creator?.Id;
		Document_Version_Id = Item.Document_Version?.Id;
	}
}

public class DocumentStorage :
	FileSystemEntryStorageBase<DocumentJson
	>
{
	/// <summary>
	/// Gets or sets the identifier of the most recent DocumentVersion of the Document.
	/// </summary>
	public long? Latest_Document_Version_Id { get; set; }
	/// <summary>
	/// Gets or sets the version number of the most recent DocumentVersion of the Document.
	/// </summary>
	public long? Latest_Document_Version_Number { get; set; }
	/// <summary>
	/// Gets or sets the file size, in bytes, of the most recent DocumentVersion of the Document.
	/// </summary>
	public long? Latest_Document_Version_Size { get; set; }

	public override void From(DocumentJson Item)
	{
		// This sets every file-system field (name, parent, matter, contact, category, group). Only
		// the latest-version summary below is specific to documents.
		base.From(Item);
		// The three latest-version values come from the same nested object. When a document has no
		// version, all three are null together, so a null Size does not mean a zero-byte file.
		Latest_Document_Version_Id = Item.Latest_Document_Version?.Id;
		Latest_Document_Version_Number = Item.Latest_Document_Version?.Version_Number;
		Latest_Document_Version_Size = Item.Latest_Document_Version?.Size;
	}
}

public class DocumentVersionStorage :
	StorageBase<long, DocumentVersionJson
	>
{
	public DateTimeOffset? Received_At { get; set; }
	public string UuId { get; set; }
	public string Put_Url { get; set; }
	public bool Fully_Uploaded { get; set; }
	public string FileName { get; set; }
	public long Size { get; set; }
	public long? Version_Number { get; set; }
	public string Content_Type { get; set; }
	public long? Creator_Id { get; set; }
	public DocumentCreatorType? Creator_Type { get; set; }

	/// <summary>
	/// Size is non-nullable while Version_Number is nullable, so a version without a number still
	/// stores a size.
	/// </summary>
	public override void From(DocumentVersionJson Item)
	{
		base.From(Item);
		Received_At = Item.Received_At;
		UuId = Item.UuId;
		Put_Url = Item.Put_Url;
		Fully_Uploaded = Item.Fully_Uploaded;
		FileName = Item.FileName;
		Size = Item.Size;
		Version_Number = Item.Version_Number;
		Content_Type = Item.Content_Type;
		Creator_Id = Item.Creator?.Id;
		// Taken from the same Creator object as Creator_Id. With no creator, both are null, which
		// is why the enum is nullable here.
		Creator_Type = Item.Creator?.Type;
	}
}

public class DocumentTemplateStorage :
	StorageBase<long, DocumentTemplateJson
	>,
	IDocumentTemplate
{
	public long Size { get; set; }
	public string Content_Type { get; set; }
	public string FileName { get; set; }
	public long? Document_Category_Id { get; set; }
	public long? Last_Modified_By_Id { get; set; }

	public override void From(DocumentTemplateJson Item)
	{
		base.From(Item);
		Size = Item.Size;
		Content_Type = Item.Content_Type;
		FileName = Item.FileName;
		Document_Category_Id = Item.Document_Category?.Id;
		Last_Modified_By_Id = Item.Last_Modified_By?.Id;
	}

	/// <summary>
	/// Explicit interface member: anything reading this record through IUser_Id gets the last
	/// modifier's id, because the class has no User_Id property of its own. This only compiles if
	/// IDocumentTemplate brings in IUser_Id, so keep the two in step if either interface changes.
	/// </summary>
	long? IUser_Id.User_Id => Last_Modified_By_Id;
}

public class ExpenseCategoryStorage :
	StorageBase<long, ExpenseCategoryJson
	>
{
	public string Name { get; set; }
	/// <summary>
	/// Decimal amount, rounded to 4 decimal places.
	/// </summary>
	public decimal? Rate { get; set; }
	public ExpenseCategoryJsonType Entry_Type { get; set; }
	public bool Accessible_To_User { get; set; }
	public string Xero_Expense_Code { get; set; }
	/// <summary>
	/// The UTBMS Code assigned to this record.
	/// </summary>
	public long? Utbms_Code_Id { get; set; }

	/// <summary>
	/// Rate is copied with the precision the JSON model holds, and the UTBMS code is reduced to its
	/// id.
	/// </summary>
	public override void From(ExpenseCategoryJson Item)
	{
		base.From(Item);
		Name = Item.Name;
		Rate = Item.Rate;
		Entry_Type = Item.Entry_Type;
		Accessible_To_User = Item.Accessible_To_User;
		Xero_Expense_Code = Item.Xero_Expense_Code;
		Utbms_Code_Id = Item.Utbms_Code?.Id;
	}
}

/// <summary>
/// Shared base for DocumentStorage and FolderStorage: it holds the file-system fields both entry
/// kinds carry. The self-referencing constraint means From receives the concrete JSON type, so
/// subclasses override it with their own model and no cast.
/// </summary>
public abstract class FileSystemEntryStorageBase<TJson> :
	StorageBase<long, TJson
	>,
	IFileSystemEntry
	where TJson : FileSystemEntryJson<TJson>
{
	public long? Creator_Id { get; set; }
	public FileSystemJsonType Type { get; set; }
	public bool Locked { get; set; }
	public string Name { get; set; }
	public DateTimeOffset? Deleted_At { get; set; }
	public DateTimeOffset? Received_At { get; set; }
	public long? Parent_Id { get; set; }
	public long? Matter_Id { get; set; }
	public long? Contact_Id { get; set; }
	public long? Document_Category_Id { get; set; }
	public long? Group_Id { get; set; }

	public override void From(TJson Item)
	{
		// Runs before any entry field is set, so the common StorageBase fields are always filled
		// first. Subclasses must call base.From the same way, or they lose every field copied
		// here.
		base.From(Item);
		Creator_Id = Item.Creator?.Id;
		Type = Item.Type;
		Locked = Item.Locked;
		Name = Item.Name;
		Deleted_At = Item.Deleted_At;
		Received_At = Item.Received_At;
		// The parent folder is kept only as an id. A null Parent (for example a root folder) gives
		// a null Parent_Id and does not throw.
		Parent_Id = Item.Parent?.Id;
		Matter_Id = Item.Matter?.Id;
		Contact_Id = Item.Contact?.Id;
		Document_Category_Id = Item.Document_Category?.Id;
		Group_Id = Item.Group?.Id;
	}
}

public class FixedFeeCategoryStorage :
	StorageBase<long, FixedFeeCategoryJson>
{
	public string Name { get; set; }
	public string Description { get; set; }
	public decimal? Amount { get; set; }
	public bool Visible_To_Co_Counsel { get; set; }
	public bool Accessible_To_User { get; set; }
	public long? Currency_Id { get; set; }
	public long? Utbms_Activity_Id { get; set; }
	public long? Utbms_Task_Id { get; set; }

	/// <summary>
	/// Amount is nullable here, so a category without a fixed amount stays null rather than 0.
	/// </summary>
	public override void From(FixedFeeCategoryJson Item)
	{
		base.From(Item);
		Name = Item.Name;
		Description = Item.Description;
		Amount = Item.Amount;
		Visible_To_Co_Counsel = Item.Visible_To_Co_Counsel;
		Accessible_To_User = Item.Accessible_To_User;
		Currency_Id = Item.Currency?.Id;
		Utbms_Activity_Id = Item.Utbms_Activity?.Id;
		Utbms_Task_Id = Item.Utbms_Task?.Id;
	}
}

public class FolderStorage :
	FileSystemEntryStorageBase<FolderJson
	>
{
	public bool Root { get; set; }

	/// <summary>
	/// Folders add only the Root flag; all other fields come from FileSystemEntryStorageBase.
	/// </summary>
	public override void From(FolderJson Item)
	{
		base.From(Item);
		Root = Item.Root;
	}
}

public class GroupStorage :
	StorageBase<long, GroupJson
	>
{
	public string Name { get; set; }
	public GroupType Type { get; set; }

	public override void From(GroupJson Item)
	{
		base.From(Item);
		Name = Item.Name;
		Type = Item.Type;
	}
}

public class ImportDetailStorage :
	StorageBase<long, ImportDetailJson>
{
	public ImportDetailStatus? Status { get; set; }
	/// <summary>
	/// NB. RETIRED - Purely a legacy replica field.
	/// </summary>
	public ImportDetailSource Source { get; set; }
	public ImportDetailImporterType Importer_Type { get; set; }
	public ImportDetailFileType File_Type { get; set; }
	/// <summary>
	/// Whether or not the client is able to recover the progress of this import in his Conversion or migration / Import interface.
	/// </summary>
	public bool Has_Mappings { get; set; }
	/// <summary>
	/// Offset from beginning of file in bytes, i.e. 0 would be at the beginning of the file.
	/// </summary>
	public long Byte_Offset { get; set; }
	/// <summary>
	/// The total size in bytes of the file being uploaded.
	/// </summary>
	public long File_Size { get; set; }
	public bool Error_File_Available { get; set; }
	public long Record_Count { get; set; }
	/// <summary>
	/// Retired - Purely a legacy replica field.
	/// </summary>
	public long Updated_Record_Count { get; set; }
	/// <summary>
	/// Retired - Purely a legacy replica field.
	/// </summary>
	public long Error_Count { get; set; }
	public string Fatal_Error_Message { get; set; }
	/// <summary>
	/// True if the import has been undone.
	/// </summary>
	public bool Undone { get; set; }
	/// <summary>
	/// True if the import has been stopped.
	/// </summary>
	public bool Stopped { get; set; }
	public string Original_Filename { get; set; }
	public bool Expired { get; set; }

	/// <summary>
	/// Status is nullable, but the counts and sizes are not, so an absent value becomes the model's
	/// default rather than null.
	/// </summary>
	public override void From(ImportDetailJson Item)
	{
		base.From(Item);
		Status = Item.Status;
		Source = Item.Source;
		Importer_Type = Item.Importer_Type;
		File_Type = Item.File_Type;
		Has_Mappings = Item.Has_Mappings;
		// Byte_Offset and File_Size are both in bytes. For example, an offset of 512 in a file of
		// 2048 bytes means a quarter of the file has been read.
		Byte_Offset = Item.Byte_Offset;
		File_Size = Item.File_Size;
		Error_File_Available = Item.Error_File_Available;
		Record_Count = Item.Record_Count;
		Updated_Record_Count = Item.Updated_Record_Count;
		Error_Count = Item.Error_Count;
		Fatal_Error_Message = Item.Fatal_Error_Message;
		Undone = Item.Undone;
		Stopped = Item.Stopped;
		Original_Filename = Item.Original_Filename;
		Expired = Item.Expired;
	}
}

public class LineItemStorage :
	StorageBase<long, LineItemJson
	>
{
	public LineItemType Type { get; set; }
	public string Description { get; set; }
	public DateTimeOffset Date { get; set; }
	public decimal Price { get; set; }
	public bool Taxable { get; set; }
	public LineItemJsonKind Kind { get; set; }
	/// <summary>
	/// Note that is placed at the bottom of the printed item on the bill.
	/// </summary>
	public string Note { get; set; }
	public bool Secondary_Taxable { get; set; }
	public decimal Total { get; set; }
	public decimal Tax { get; set; }
	public decimal Secondary_Tax { get; set; }
	public decimal Sub_Total { get; set; }
	public decimal Quantity { get; set; }
	public long Group_Ordering { get; set; }
	public long? Bill_Id { get; set; }
	public long? Activity_Id { get; set; }
	public long? Matter_Id { get; set; }
	/// <summary>
	/// The user the entry should be attributed to. This may or may not be the same as the creator.
	/// </summary>
	public long? User_Id { get; set; }

	/// <summary>
	/// Date is non-nullable on both sides, so every line item has a date. Total, Tax, Secondary_Tax
	/// and Sub_Total are copied, not recomputed, so they keep the source's rounding.
	/// </summary>
	public override void From(LineItemJson Item)
	{
		base.From(Item);
		Type = Item.Type;
		Description = Item.Description;
		Date = Item.Date;
		Price = Item.Price;
		Taxable = Item.Taxable;
		Kind = Item.Kind;
		Note = Item.Note;
		Secondary_Taxable = Item.Secondary_Taxable;
		Total = Item.Total;
		Tax = Item.Tax;
		Secondary_Tax = Item.Secondary_Tax;
		Sub_Total = Item.Sub_Total;
		Quantity = Item.Quantity;
		Group_Ordering = Item.Group_Ordering;
		// The bill, activity, matter and user links are each reduced to an id and are null when
		// absent.
		Bill_Id = Item.Bill?.Id;
		Activity_Id = Item.Activity?.Id;
		Matter_Id = Item.Matter?.Id;
		User_Id = Item.User?.Id;
	}
}

public class MatterStageStorage :
	StorageBase<long, MatterStageJson
	>
{
	public string Name { get; set; }
	public long? Order { get; set; }
	public long? Practice_Area_Id { get; set; }

	public override void From(MatterStageJson Item)
	{
		base.From(Item);
		Name = Item.Name;
		Order = Item.Order;
		// Copied straight from a flat id on the JSON model rather than from a nested object, so
		// this line has no null-conditional.
		Practice_Area_Id = Item.Practice_Area_Id;
	}
}

public class MatterStorage :
	StorageBase<long, MatterJson>
{
	public bool Billable { get; set; }
	public BillingMethodType Billing_Method { get; set; }
	/// <summary>
	/// A field in which any reference can be inputted by the user, no checks are made with other matters for duplication.
	/// </summary>
	public string Client_Reference { get; set; }
	/// <summary>
	/// The display_number combines the prefix, separator and the number.
	/// </summary>
	public string Display_Number { get; set; }
	public string Custom_Number { get; set; }
	/// <summary>
	/// Unique auto-incrementing number for each matter within a user's account.
	/// </summary>
	public long? Number { get; set; }
	public string Description { get; set; }
	public string Location { get; set; }
	/// <summary>
	/// A custom field for a user input that does not link to the contacts address.
	/// </summary>
	public string Maildrop_Address { get; set; }
	public DateTimeOffset? Open_Date { get; set; }
	public DateTimeOffset? Close_Date { get; set; }
	public DateTimeOffset? Pending_Date { get; set; }
	public MatterJsonStatus Status { get; set; }
	/// <summary>
	/// The contact who has initiated the creation of this matter to work on.
	/// </summary>
	public long? Client_Id { get; set; }
	public long? Folder_Id { get; set; }
	public long? Group_Id { get; set; }
	/// <summary>
	/// The user that initiated or created the matter.
	/// </summary>
	public long? Originating_Attorney_Id { get; set; }
	public long? Practice_Area_Id { get; set; }
	/// <summary>
	/// The user that is responsible for overall management of the matter
	/// </summary>
	public long? Responsible_Attorney_Id { get; set; }
	/// <summary>
	/// The user assigned to the file.
	/// </summary>
	public long? Responsible_Staff_Id { get; set; }
	public long? Contingency_Fee_Id { get; set; }
	public long? Matter_Stage_Id { get; set; }

	/// <summary>
	/// Status and the three dates are copied independently, so nothing here checks that they agree
	/// with each other.
	/// </summary>
	public override void From(MatterJson Item)
	{
		base.From(Item);
		Billable = Item.Billable;
		Billing_Method = Item.Billing_Method;
		Client_Reference = Item.Client_Reference;
		Display_Number = Item.Display_Number;
		Custom_Number = Item.Custom_Number;
		Number = Item.Number;
		Description = Item.Description;
		Location = Item.Location;
		Maildrop_Address = Item.Maildrop_Address;
		Open_Date = Item.Open_Date;
		Close_Date = Item.Close_Date;
		Pending_Date = Item.Pending_Date;
		Status = Item.Status;
		// Each person, folder, area, fee and stage link becomes a nullable id; a missing link
		// never throws.
		Client_Id = Item.Client?.Id;
		Folder_Id = Item.Folder?.Id;
		Group_Id = Item.Group?.Id;
		Originating_Attorney_Id = Item.Originating_Attorney?.Id;
		Practice_Area_Id = Item.Practice_Area?.Id;
		Responsible_Attorney_Id = Item.Responsible_Attorney?.Id;
		Responsible_Staff_Id = Item.Responsible_Staff?.Id;
		Contingency_Fee_Id = Item.Contingency_Fee?.Id;
		Matter_Stage_Id = Item.Matter_Stage?.Id;
	}
}

public class MedicalRecordStorage :
	StorageBase<long, MedicalRecordJson
	>
{
	public string Description { get; set; }
	public long? Matter_Id { get; set; }

	public override void From(MedicalRecordJson Item)
	{
		base.From(Item);
		Description = Item.Description;
		Matter_Id = Item.Matter?.Id;
	}
}


public class NoteStorage :
	StorageBase<long, NoteJson
	>
{
	/// <summary>
	/// Either the contact or the matter_id must be provided, but not both.
	/// </summary>
	public long? Contact_Id { get; set; }
	/// <summary>
	/// Either the matter or the contact_id must be provided, but not both.
	/// </summary>
	public long? Matter_Id { get; set; }
	/// <summary>
	/// The user from whom the note originates.
	/// </summary>
	public long? Author_Id { get; set; }
	public string Subject { get; set; }
	public string Detail { get; set; }
	public TextFormat? Detail_Text_Type { get; set; }
	/// <summary>
	/// The date to which the note is attributed, time is only ignored for SENT and RECEIVED.
	/// </summary>
	public DateTimeOffset? Date { get; set; }

	/// <summary>
	/// Contact_Id and Matter_Id are both copied as the JSON gives them; nothing here enforces that
	/// only one is set.
	/// </summary>
	public override void From(NoteJson Item)
	{
		base.From(Item);
		Contact_Id = Item.Contact?.Id;
		Matter_Id = Item.Matter?.Id;
		Author_Id = Item.Author?.Id;
		Subject = Item.Subject;
		Detail = Item.Detail;
		Detail_Text_Type = Item.Detail_Text_Type;
		Date = Item.Date;
	}
}

public class PaymentStorage :
	StorageBase<long, PaymentJson
	>
{
	public decimal Amount { get; set; }
	public DateTimeOffset? Date { get; set; }
	/// <summary>
	/// The empty-string default lasts only until From runs. From then overwrites it with whatever
	/// the JSON item holds, null included.
	/// </summary>
	public string Description { get; set; } = "";
	public string Reference { get; set; }
	public PaymentFundSourceType Source_Fund_Type { get; set; }
	public DateTimeOffset? Voided_At { get; set; }
	public long? Destination_Bank_Account_Id { get; set; }
	public long? Source_Bank_Account_Id { get; set; }
	public long? Contact_Id { get; set; }
	/// <summary>
	/// The user the payment is attributed to.
	/// NB Triggers notifications and deposit notifications are sent to their email address.
	/// </summary>
	public long? User_Id { get; set; }

	public override void From(PaymentJson Item)
	{
		// Both bank accounts are kept only as ids, and either may be null depending on the fund
		// source.
		base.From(Item);
		Amount = Item.Amount;
		Date = Item.Date;
		Description = Item.Description;
		Reference = Item.Reference;
		Source_Fund_Type = Item.Source_Fund_Type;
		Voided_At = Item.Voided_At;
		Destination_Bank_Account_Id = Item.Destination_Bank_Account?.Id;
		Source_Bank_Account_Id = Item.Source_Bank_Account?.Id;
		Contact_Id = Item.Contact?.Id;
		User_Id = Item.User?.Id;
	}
}
