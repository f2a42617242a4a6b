// The text of these tables is not in this repository: the query texts, table and column names of the
// readers, the class names of the data-driven models' attributes, the subjects and field names of the
// entity's records, the kinds of an entity and the user agent's name. Each member gives its own name.
namespace UniversalMigrator.Extract.Jalravel
{
	/// <summary>
	/// Every constant here is set by nameof, so its value is its identifier spelled exactly, case
	/// included: id holds id, and initials_hbi holds initials_hbi. Renaming an identifier therefore
	/// also changes the text that every reader of it receives.
	/// </summary>
	internal static class Strings
	{
		public const string id = nameof(id);
		public const string subject = nameof(subject);
		public const string description = nameof(description);
		public const string displayName = nameof(displayName);
		public const string emailAddress = nameof(emailAddress);
		public const string initials_hbi = nameof(initials_hbi);
		public const string isActive = nameof(isActive);
		public const string phoneNumber = nameof(phoneNumber);
		public const string firstname = nameof(firstname);
		public const string middlename = nameof(middlename);
		public const string lastname = nameof(lastname);
		public const string fullname = nameof(fullname);
		public const string title = nameof(title);
		/// <summary>
		/// Each sql_ constant keeps its prefix and its mixed-case suffix in its value, character
		/// for character.
		/// </summary>
		public const string sql_zMiD = nameof(sql_zMiD);
		public const string sql_uoLn = nameof(sql_uoLn);
		public const string userid = nameof(userid);
		public const string usergroupusersUsergroup = nameof(usergroupusersUsergroup);
		public const string userroleusersUserrole = nameof(userroleusersUserrole);
		public const string sql_LGV2 = nameof(sql_LGV2);
		public const string sql_a1Rc = nameof(sql_a1Rc);
		public const string sql_eUgD = nameof(sql_eUgD);

		/// <summary>
		/// Unlike the constants above, UserAgentName is a method. Each call returns the method's
		/// name, but the result cannot serve as a switch case label, attribute argument or default
		/// parameter value.
		/// </summary>
		internal static class Agents
		{
			public static string UserAgentName() => nameof(UserAgentName);
		}
	}

	internal static class Constants
	{
		internal static class Columns
		{
			/// <summary>
			/// Referenced as Constants.Columns.Comments, which keeps it apart from any other member
			/// named Comments.
			/// </summary>
			public const string Comments = nameof(Comments);
		}
	}

	/// <summary>
	/// The columns and query of the entity reader.
	/// </summary>
	internal static class Entity_
	{
		/// <summary>
		/// Names with underscores keep them in their values: Birth_Date holds Birth_Date, and
		/// Death_IsDeceased holds Death_IsDeceased.
		/// </summary>
		public const string ActualName = nameof(ActualName);
		public const string BaseSelect = nameof(BaseSelect);
		public const string Birth_Date = nameof(Birth_Date);
		public const string Birth_Place = nameof(Birth_Place);
		public const string BusinessNumber = nameof(BusinessNumber);
		public const string Created_By_Date = nameof(Created_By_Date);
		public const string Death_Date = nameof(Death_Date);
		public const string Death_IsDeceased = nameof(Death_IsDeceased);
		public const string Death_Place = nameof(Death_Place);
		public const string DisplayName = nameof(DisplayName);
		public const string Email1 = nameof(Email1);
		public const string Email2 = nameof(Email2);
		public const string FirstName = nameof(FirstName);
		public const string FullName = nameof(FullName);
		/// <summary>
		/// ID and LINK_ID also exist in EntityContext_ with the same text, so code matching by text
		/// cannot tell which reader a value belongs to.
		/// </summary>
		public const string ID = nameof(ID);
		public const string Kind = nameof(Kind);
		public const string LINK_ID = nameof(LINK_ID);
		public const string LastName = nameof(LastName);
		public const string MiddleName = nameof(MiddleName);
		public const string Modified_Date = nameof(Modified_Date);
		public const string Name = nameof(Name);
		public const string Notes = nameof(Notes);
		public const string OrgName = nameof(OrgName);
		public const string OrgNumber = nameof(OrgNumber);
		public const string OrgType = nameof(OrgType);
		public const string PartyGroupId = nameof(PartyGroupId);
		public const string PhoneAddressGroupId = nameof(PhoneAddressGroupId);
		public const string PostalAddressGroupId = nameof(PostalAddressGroupId);
		public const string Prefix = nameof(Prefix);
		public const string Title = nameof(Title);
		public const string TradingName = nameof(TradingName);
		public const string Website = nameof(Website);
	}

	/// <summary>
	/// The columns and query of the entity context reader.
	/// </summary>
	internal static class EntityContext_
	{
		/// <summary>
		/// This BaseSelect and the one in Entity_ hold the same text; only the class qualifier
		/// tells them apart in code.
		/// </summary>
		public const string BaseSelect = nameof(BaseSelect);
		public const string ID = nameof(ID);
		public const string LINK_ID = nameof(LINK_ID);
		public const string MoreThanOne = nameof(MoreThanOne);
		public const string Number = nameof(Number);
		public const string Role = nameof(Role);
	}

	/// <summary>
	/// The class names that a data-driven model's attributes carry.
	/// </summary>
	internal static class JalravelData
	{
		/// <summary>
		/// As constants, these names can be used as switch case labels. A value must match its
		/// identifier exactly, e.g. URLEmailAddress with its upper-case URL.
		/// </summary>
		internal static class DataDrivenModelBusinessLayer
		{
			public const string Address = nameof(Address);
			public const string Bank = nameof(Bank);
			public const string BankAccount = nameof(BankAccount);
			public const string Bool = nameof(Bool);
			public const string Company = nameof(Company);
			public const string ContactDetails = nameof(ContactDetails);
			public const string ContactPhoneAndFaxAndOther = nameof(ContactPhoneAndFaxAndOther);
			public const string ControlItemOwner = nameof(ControlItemOwner);
			public const string Currency = nameof(Currency);
			public const string Date = nameof(Date);
			public const string DateTimePicker = nameof(DateTimePicker);
			public const string Decimal = nameof(Decimal);
			public const string EmailAddress = nameof(EmailAddress);
			public const string Employee = nameof(Employee);
			public const string Entity = nameof(Entity);
			public const string FeeEarnerTable = nameof(FeeEarnerTable);
			public const string Link = nameof(Link);
			/// <summary>
			/// Holds the same text as SqlClassValueNames.Matter, so one switch cannot list both as
			/// case labels, because case labels must be distinct.
			/// </summary>
			public const string Matter = nameof(Matter);
			public const string Money = nameof(Money);
			public const string OtherPhoneWeb = nameof(OtherPhoneWeb);
			public const string ParentID = nameof(ParentID);
			public const string Person = nameof(Person);
			public const string PhoneAndFax = nameof(PhoneAndFax);
			public const string PhoneAndFaxAndOtherPhoneForTable = nameof(PhoneAndFaxAndOtherPhoneForTable);
			public const string PhoneAndFaxForTable = nameof(PhoneAndFaxForTable);
			public const string PhoneAndFaxSetWithOther = nameof(PhoneAndFaxSetWithOther);
			public const string Table = nameof(Table);
			public const string Text = nameof(Text);
			public const string Time = nameof(Time);
			public const string URLEmailAddress = nameof(URLEmailAddress);
			/// <summary>
			/// The trailing underscore is part of the value: int_ holds int_, not int, and string_
			/// holds string_. By contrast, nameof of an @-escaped keyword would give the bare word.
			/// </summary>
			public const string int_ = nameof(int_);
			public const string string_ = nameof(string_);
		}

		internal static class DataDrivenModelWindowsFormsClass
		{
			/// <summary>
			/// These follow the same pattern: User_ keeps its trailing underscore, and
			/// Combobox_Autocomplete keeps its inner one.
			/// </summary>
			public const string BackgroundPage = nameof(BackgroundPage);
			public const string Combobox_Autocomplete = nameof(Combobox_Autocomplete);
			public const string Document = nameof(Document);
			public const string IntegerUpDown = nameof(IntegerUpDown);
			public const string Memo = nameof(Memo);
			public const string RichText = nameof(RichText);
			public const string TextBoxFormattable = nameof(TextBoxFormattable);
			public const string User_ = nameof(User_);
		}
	}

	/// <summary>
	/// The subjects of an entity's addresses and notes and the names of its fields.
	/// </summary>
	internal static class What
	{
		/// <summary>
		/// These are methods, not constants. Each returns its own name on every call, so the
		/// results cannot be switch case labels or attribute arguments, and renaming a method
		/// changes what it returns.
		/// </summary>
		internal static class Thrice
		{
			public static string AndAgain() => nameof(AndAgain);
			public static string BusinessNumberField() => nameof(BusinessNumberField);
			public static string Email1Subject() => nameof(Email1Subject);
			public static string Email2Subject() => nameof(Email2Subject);
			public static string NotesSubject() => nameof(NotesSubject);
			public static string OrgNameField() => nameof(OrgNameField);
			public static string OrgNumberField() => nameof(OrgNumberField);
			public static string OrgTypeField() => nameof(OrgTypeField);
			public static string TradingNameField() => nameof(TradingNameField);
			public static string WebsiteSubject() => nameof(WebsiteSubject);
		}
	}

	/// <summary>
	/// The names of the attributes' UI classes, SQL classes and SQL class models that the custom
	/// field values tell apart.
	/// </summary>
	internal static class UiClassValueNames
	{
		/// <summary>
		/// The Count variants, such as GroupViewCount, are separate values of their own and are not
		/// built from their base names at run time.
		/// </summary>
		public const string ActivateMatter = nameof(ActivateMatter);
		public const string CustomFieldOptionPicker = nameof(CustomFieldOptionPicker);
		public const string CustomFieldOptionPickerCount = nameof(CustomFieldOptionPickerCount);
		public const string GroupView = nameof(GroupView);
		public const string GroupViewCount = nameof(GroupViewCount);
		public const string LookupUser = nameof(LookupUser);
		public const string MassInvoiceFlatFee = nameof(MassInvoiceFlatFee);
		public const string MassInvoiceHourly = nameof(MassInvoiceHourly);
		public const string MatterGrid = nameof(MatterGrid);
		public const string MatterGridCount = nameof(MatterGridCount);
		public const string PartyRole = nameof(PartyRole);
		/// <summary>
		/// Holds the same text as SqlClassValueNames.PartyRoleCount, so a comparison on the text
		/// alone cannot tell a UI class value from an SQL class value with that name.
		/// </summary>
		public const string PartyRoleCount = nameof(PartyRoleCount);
		public const string PartyRoleRadioButton = nameof(PartyRoleRadioButton);
		public const string StaticLookup = nameof(StaticLookup);
	}

	internal static class SqlClassValueNames
	{
		public const string AdvancedCustomFieldPicker = nameof(AdvancedCustomFieldPicker);
		public const string LookupLink = nameof(LookupLink);
		public const string Matter = nameof(Matter);
		public const string PartyRoleCount = nameof(PartyRoleCount);
	}

	internal static class SqlClassModelNames
	{
		public const string ContactContext = nameof(ContactContext);
		public const string Entity = nameof(Entity);
		public const string Party = nameof(Party);
	}

	/// <summary>
	/// The text that a missing attribute name stands for.
	/// </summary>
	internal static class T
	{
		/// <summary>
		/// Holds String with a capital S, spelled as the identifier.
		/// </summary>
		public const string String = nameof(String);
	}

	/// <summary>
	/// The schema mark that leads a custom field's view reference.
	/// </summary>
	internal static class VModel
	{
		public const string EmptyString = "";
		/// <summary>
		/// DotSeparator is a literal single period rather than a nameof value, so renaming it
		/// leaves its text unchanged.
		/// </summary>
		public const string DotSeparator = ".";
		/// <summary>
		/// Unlike DotSeparator, this is set by nameof: its value is SchemaIndicator, and it follows
		/// any rename.
		/// </summary>
		public const string SchemaIndicator = nameof(SchemaIndicator);
	}

	/// <summary>
	/// The kinds of an entity as the entity reader gives them.
	/// </summary>
	internal static class TextInstances
	{
		/// <summary>
		/// These identifiers are in Cyrillic letters, and nameof makes each value that same
		/// Cyrillic text. A match must use those characters, not Latin letters that look alike, or
		/// it fails.
		/// </summary>
		public const string ПЕРСОНА = nameof(ПЕРСОНА);
		public const string ОРГАНИЗАЦИЯ = nameof(ОРГАНИЗАЦИЯ);
		public const string ГРУППА = nameof(ГРУППА);
		public const string ПРОЧЕЕ = nameof(ПРОЧЕЕ);
	}

	/// <summary>
	/// The queries of the address and link readers.
	/// </summary>
	internal static class SqlQueries
	{
		/// <summary>
		/// The three ReadXml constants all hold ReadXml. Only their nesting path, such as
		/// SqlQueries.PostalAddress.Classic.ReadXml, tells them apart, so write the full path.
		/// </summary>
		internal static class PhoneAddress
		{
			internal static class Classic
			{
				public const string ReadXml = nameof(ReadXml);
			}
		}

		internal static class PostalAddress
		{
			internal static class Classic
			{
				public const string ReadXml = nameof(ReadXml);
			}
		}

		internal static class Extended
		{
			internal static class ManyToMany
			{
				internal static class Classic
				{
					public const string ReadXml = nameof(ReadXml);
				}
			}
		}
	}
}

namespace UniversalMigrator.Extract.Jalravel.Legacy
{
	/// <summary>
	/// The table and columns of the readers below.
	/// </summary>
	internal partial record DocumentFile
	{
		/// <summary>
		/// These are constants of the record type itself, read as DocumentFile.FieldID without an
		/// instance. FieldCreated_At, for example, holds FieldCreated_At.
		/// </summary>
		public const string TableName = nameof(TableName);
		public const string FieldID = nameof(FieldID);
		public const string FieldName = nameof(FieldName);
		public const string FieldDescription = nameof(FieldDescription);
		public const string FieldTicks = nameof(FieldTicks);
		/// <summary>
		/// FieldFsId, FieldRootObjectId and FieldFolderId also appear in DocumentFileStorage with
		/// equal text, so qualify each with its record name.
		/// </summary>
		public const string FieldFsId = nameof(FieldFsId);
		public const string FieldRootObjectId = nameof(FieldRootObjectId);
		public const string FieldFolderId = nameof(FieldFolderId);
		public const string FieldCreated_At = nameof(FieldCreated_At);
		public const string FieldUpdated_At = nameof(FieldUpdated_At);
		public const string FieldCreated_By = nameof(FieldCreated_By);
		public const string FieldUpdated_By = nameof(FieldUpdated_By);
		public const string FieldUserLinkId = nameof(FieldUserLinkId);
		public const string FieldOwnerLinkId = nameof(FieldOwnerLinkId);
		public const string FieldIsDeleted = nameof(FieldIsDeleted);
	}

	internal partial record DocumentFileStorage
	{
		public const string TableName = nameof(TableName);
		public const string FieldID = nameof(FieldID);
		public const string FieldFsId = nameof(FieldFsId);
		public const string FieldRootObjectId = nameof(FieldRootObjectId);
		public const string FieldFolderId = nameof(FieldFolderId);
		/// <summary>
		/// The value keeps the lower-case n of Filename exactly as in the identifier.
		/// </summary>
		public const string FieldDisplayFilename = nameof(FieldDisplayFilename);
	}

	internal partial record Party
	{
		/// <summary>
		/// Each value is the whole identifier, prefix included, e.g.
		/// FieldEntityParticipantRoleLinkId holds FieldEntityParticipantRoleLinkId.
		/// </summary>
		public const string TableName = nameof(TableName);
		public const string FieldID = nameof(FieldID);
		public const string FieldLinkId = nameof(FieldLinkId);
		public const string FieldEntityLinkId = nameof(FieldEntityLinkId);
		public const string FieldEntityParticipantRoleLinkId = nameof(FieldEntityParticipantRoleLinkId);
	}

	internal partial record DocumentFileContainingDocumentFile
	{
		public const string FieldParentDocumentId = nameof(FieldParentDocumentId);
		public const string FieldChildDocumentId = nameof(FieldChildDocumentId);
	}
}

namespace UniversalMigrator.Extract.Jalravel.Xml
{
	public static partial class SqlClassModels
	{
		/// <summary>
		/// This is a public const in a public static partial class, so other assemblies that read
		/// it compile the text Person into themselves and keep that text until they are rebuilt.
		/// </summary>
		public const string Person = nameof(Person);
	}
}
