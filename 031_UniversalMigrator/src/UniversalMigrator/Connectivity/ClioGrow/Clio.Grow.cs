/*
 * Declares the enumerations used by the ClioGrow connectivity code; each one lists Unknown first,
 * so it has the value 0 and is the default of any field left unset.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public enum ContactJsonType { Unknown, Company, Person }
/// <summary>
/// Checkbox is an alias of Check_Box, so both names share one value, and parsing either name yields
/// the same member.
/// </summary>
public enum CustomFieldDefinitionFieldType { Unknown, Check_Box, Checkbox = Check_Box, Money, DropDown, Contact_Select, Date, Email, Integer, Paragraph_Text, Single_Line_Text, Website }
public enum CustomFieldDefinitionParentType { Unknown, Contact, Matter, Dropdown_Option }
public enum EmailAddressJsonName { Unknown, Home, Work, Other }
public enum IntakeDocumentFileJsonState { Unknown, Submitted, Untouched, Client_Edited }
public enum IntakeStatus { Unknown, None, Intake, Hired, Declined }
public enum PhoneNumberJsonName { Unknown, Home, Work, Mobile, Fax, Pager, Skype, Other }
public enum PolymorphicJsonType { Unknown, Contact, Matter }
public enum PostalAddressJsonName { Unknown, Home, Work, Billing, Other }
public enum SignableDocumentFileJsonState { Unknown, Draft, PendingSignature, Signed }
public enum TimelineEntryJsonType { Unknown, Note, Email, Calendar, Activity, Task, Form, Document, Text_Message }
