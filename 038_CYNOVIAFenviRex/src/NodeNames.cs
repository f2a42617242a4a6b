/*
 * Names the remote API nodes for each JSON record type and builds two lookups from record type to
 * node name: one for listing and one for adding. Both lookups are built from the same kind of
 * tuple list, where the add entry is null except for MatterJson. The list lookup takes the list
 * name. The add lookup takes the add name when there is one and otherwise falls back to the list
 * name. Each lookup is keyed by the exact type, so a derived or unlisted type is not found.
 */
using System;
using System.Collections.Immutable;

namespace CYNOVIA.FenviRex
{
	/// <summary>
	/// The two tuple arrays are separate copies and must be kept in step, because a type added to
	/// only one of them is missing from the other lookup. Indexing a missing type throws
	/// KeyNotFoundException, so callers that may pass other types should use TryGetValue. A type
	/// listed twice in one array makes ToImmutableDictionary throw while the class initializes, and
	/// that surfaces as a TypeInitializationException on first use of NodeNames.
	/// </summary>
	public static class NodeNames
	{
		// APIv1
		public const string Error = "errors";
		/// <summary>
		/// A constant's name does not predict its node value; for example ContactJson is listed and
		/// added through "participants".
		/// </summary>
		public const string Calendar = "calendars";
		public const string CalendarAppointment = "calendarappointments";
		public const string CalendarAppointmentAttendee = "calendarappointmentattendees";
		/// <summary>
		/// Contact, ContactNotificationMethod, RelationshipType and the relationship type custom
		/// field definition and preset all use values that start with "participant", so the value
		/// prefix does not follow the constant name.
		/// </summary>
		public const string Contact = "participants";
		public const string ContactNote = "contactnotes";
		public const string ContactNotificationMethod = "participantadditionalnotificationmethods";
		public const string ContactRelatedContact = "contactrelationships";
		public const string ContactDocumentFile = "contactdocuments";
		public const string ContactDocumentFolder = "contactfolders";
		public const string DocumentContent = "files";
		public const string Email = "emails";
		public const string EmailAssociation = "emailassociations";
		public const string EmailAttachment = "emailattachments";
		/// <summary>
		/// ExpenseActivityJson and InvoiceJson map to "disbursements" and "bills" in both lookups,
		/// since their add entries are null.
		/// </summary>
		public const string ExpenseActivity = "disbursements";
		public const string Invoice = "bills";
		/// <summary>
		/// MatterJson is the only type whose list and add nodes differ: it lists through "actions"
		/// and adds through Matter_Create.
		/// </summary>
		public const string Matter = "actions";
		/// <summary>
		/// Matter_Create appears only as an add entry, so TypeToAddRequest returns it for
		/// MatterJson while TypeToListRequest never returns it.
		/// </summary>
		public const string Matter_Create = "actioncreate";
		public const string MatterNote = "filenotes";
		/// <summary>
		/// The matter custom field and custom object constants all use "datacollection" node names,
		/// and the definition, preset and instance types each map to their own node.
		/// </summary>
		public const string MatterCustomFieldDefinition = "datacollectionfields";
		public const string MatterCustomFieldPreset = "datacollectionfielddropdownchoices";
		public const string MatterCustomFieldInstance = "datacollectionrecordvalues";
		public const string MatterCustomObjectDefinition = "datacollections";
		public const string MatterCustomObjectInstance = "datacollectionrecords";
		public const string MatterStage = "steps";
		public const string MatterDocumentFile = "actiondocuments";
		public const string MatterDocumentFolder = "actionfolders";
		/// <summary>
		/// PracticeArea, Relationship and the matter document nodes use values that start with
		/// "action", matching the Matter node rather than their constant names.
		/// </summary>
		public const string PracticeArea = "actiontypes";
		public const string Relationship = "actionparticipants";
		public const string Rate = "rates";
		public const string RelationshipType = "participanttypes";
		public const string RelationshipTypeCustomFieldDefinition = "participanttypedatafields";
		public const string RelationshipTypeCustomFieldPreset = "participantdatafielddropdownchoices";
		public const string RelationshipTypeCustomFieldInstance = "participantdatafieldvalues";
		public const string Role = "roles";
		/// <summary>
		/// TextMessageJson maps to "sms" in both lookups.
		/// </summary>
		public const string TextMessage = "sms";
		public const string Setting = "settings";
		public const string TaskEntry = "tasks";
		public const string TimeActivity = "timeentries";
		public const string Unit = "units";
		/// <summary>
		/// The arrays list types alphabetically only to make them easier to read, because the
		/// dictionary lookups do not depend on entry order.
		/// </summary>
		public const string User = "users";

		// APIv1
		public static ImmutableDictionary<Type, string> TypeToListRequest { get; }
			= new (Type Type, string ListRequest, string? AddRequest)[] {
				#region Alphabetical Order
				(typeof( CalendarJson ), Calendar, null),
				(typeof( CalendarAppointmentJson ), CalendarAppointment, null),
				(typeof( CalendarAppointmentAttendeeJson ), CalendarAppointmentAttendee, null),
				(typeof( ContactJson ), Contact, null),
				(typeof( ContactDocumentFileJson ), ContactDocumentFile, null),
				(typeof( ContactDocumentFolderJson ), ContactDocumentFolder, null),
				(typeof( ContactNoteJson ), ContactNote, null),
				(typeof( ContactNotificationMethodJson ), ContactNotificationMethod, null),
				(typeof( ContactRelatedContactJson ), ContactRelatedContact, null),
				(typeof( EmailAssociationJson ), EmailAssociation, null),
				(typeof( EmailAttachmentJson ), EmailAttachment, null),
				(typeof( EmailJson ), Email, null),
				(typeof( ExpenseActivityJson ), ExpenseActivity, null),
				(typeof( InvoiceJson ), Invoice, null),
				(typeof( MatterJson ), Matter, Matter_Create),
				(typeof( MatterCustomFieldDefinitionJson ), MatterCustomFieldDefinition, null),
				(typeof( MatterCustomFieldInstanceJson ), MatterCustomFieldInstance, null),
				(typeof( MatterCustomFieldPresetJson ), MatterCustomFieldPreset, null),
				(typeof( MatterCustomObjectDefinitionJson ), MatterCustomObjectDefinition, null),
				(typeof( MatterCustomObjectInstanceJson ), MatterCustomObjectInstance, null),
				(typeof( MatterDocumentFileJson ), MatterDocumentFile, null),
				(typeof( MatterDocumentFolderJson ), MatterDocumentFolder, null),
				(typeof( MatterNoteJson ), MatterNote, null),
				(typeof( MatterStageJson ), MatterStage, null),
				(typeof( PracticeAreaJson ), PracticeArea, null),
				(typeof( RateJson ), Rate, null),
				(typeof( RelationshipJson ), Relationship, null),
				(typeof( RelationshipTypeCustomFieldDefinitionJson ), RelationshipTypeCustomFieldDefinition, null),
				(typeof( RelationshipTypeCustomFieldPresetJson ), RelationshipTypeCustomFieldPreset, null),
				(typeof( RelationshipTypeJson ), RelationshipType, null),
				(typeof( RoleJson ), Role, null),
				(typeof( SettingJson ), Setting, null),
				(typeof( TaskEntryJson ), TaskEntry, null),
				(typeof( TextMessageJson ), TextMessage, null),
				(typeof( TimeActivityJson ), TimeActivity, null),
				(typeof( UnitJson ), Unit, null),
				(typeof( UserJson ), User, null)
				#endregion
			}.ToImmutableDictionary(x => x.Type, x => x.ListRequest);
		// APIv1
		public static ImmutableDictionary<Type, string> TypeToAddRequest { get; }
			= new (Type Type, string ListRequest, string? AddRequest)[] {
				#region Alphabetical Order
				(typeof( CalendarJson ), Calendar, null),
				(typeof( CalendarAppointmentJson ), CalendarAppointment, null),
				(typeof( CalendarAppointmentAttendeeJson ), CalendarAppointmentAttendee, null),
				(typeof( ContactJson ), Contact, null),
				(typeof( ContactDocumentFileJson ), ContactDocumentFile, null),
				(typeof( ContactDocumentFolderJson ), ContactDocumentFolder, null),
				(typeof( ContactNoteJson ), ContactNote, null),
				(typeof( ContactNotificationMethodJson ), ContactNotificationMethod, null),
				(typeof( ContactRelatedContactJson ), ContactRelatedContact, null),
				(typeof( EmailAssociationJson ), EmailAssociation, null),
				(typeof( EmailAttachmentJson ), EmailAttachment, null),
				(typeof( EmailJson ), Email, null),
				(typeof( ExpenseActivityJson ), ExpenseActivity, null),
				(typeof( InvoiceJson ), Invoice, null),
				(typeof( MatterJson ), Matter, Matter_Create),
				(typeof( MatterCustomFieldDefinitionJson ), MatterCustomFieldDefinition, null),
				(typeof( MatterCustomFieldInstanceJson ), MatterCustomFieldInstance, null),
				(typeof( MatterCustomFieldPresetJson ), MatterCustomFieldPreset, null),
				(typeof( MatterCustomObjectDefinitionJson ), MatterCustomObjectDefinition, null),
				(typeof( MatterCustomObjectInstanceJson ), MatterCustomObjectInstance, null),
				(typeof( MatterDocumentFileJson ), MatterDocumentFile, null),
				(typeof( MatterDocumentFolderJson ), MatterDocumentFolder, null),
				(typeof( MatterNoteJson ), MatterNote, null),
				(typeof( MatterStageJson ), MatterStage, null),
				(typeof( PracticeAreaJson ), PracticeArea, null),
				(typeof( RateJson ), Rate, null),
				(typeof( RelationshipJson ), Relationship, null),
				(typeof( RelationshipTypeCustomFieldDefinitionJson ), RelationshipTypeCustomFieldDefinition, null),
				(typeof( RelationshipTypeCustomFieldPresetJson ), RelationshipTypeCustomFieldPreset, null),
				(typeof( RelationshipTypeJson ), RelationshipType, null),
				(typeof( RoleJson ), Role, null),
				(typeof( SettingJson ), Setting, null),
				(typeof( TaskEntryJson ), TaskEntry, null),
				(typeof( TextMessageJson ), TextMessage, null),
				(typeof( TimeActivityJson ), TimeActivity, null),
				(typeof( UnitJson ), Unit, null),
				(typeof( UserJson ), User, null)
				#endregion
			}.ToImmutableDictionary(x => x.Type, x => x.AddRequest ?? x.ListRequest);
	}

}
