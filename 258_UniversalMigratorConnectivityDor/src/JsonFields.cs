/*
 * Case-insensitive sets of JSON field names, one per record shape, all built once in the static
 * constructor. Every set holds the two base timestamp names plus its own. ContactJson and
 * MatterJson also merge names from separate Values collections, and the two note sets copy
 * NoteJson. The constructor's order matters because later sets read earlier ones.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <include file="Docs.xml" path='Root/JsonFields/*' />
public static partial class JsonFields
{
	/// <summary>
	/// Each property is get-only and assigned only in the static constructor, so the sets cannot
	/// change after the class is initialized.
	/// </summary>
	public static ImmutableHashSet<string> ContactJson { get; }
	public static ImmutableHashSet<string> ContactJsonType { get; }
	public static ImmutableHashSet<string> ContactAddressJson { get; }
	public static ImmutableHashSet<string> ContactEmailJson { get; }
	public static ImmutableHashSet<string> ContactRelatedContactJson { get; }
	public static ImmutableHashSet<string> ContactNoteJson { get; }
	
	public static ImmutableHashSet<string> ExpenseActivityJson { get; }
	
	public static ImmutableHashSet<string> MatterJson { get; }
	public static ImmutableHashSet<string> MatterManagerJson { get; }
	public static ImmutableHashSet<string> MatterParalegalJson { get; }
	public static ImmutableHashSet<string> MatterResponsibleAttorneyJson { get; }
	public static ImmutableHashSet<string> MatterParticipatingContactJson { get; }
	public static ImmutableHashSet<string> MatterStageJson { get; }
	public static ImmutableHashSet<string> MatterNoteJson { get; }
	public static ImmutableHashSet<string> PracticeAreaJson { get; }
	
	public static ImmutableHashSet<string> CalendarEntryCategoryJson { get; }
	public static ImmutableHashSet<string> CalendarEntryJson { get; }
	public static ImmutableHashSet<string> CalendarEntryParticipantJson { get; }
	
	public static ImmutableHashSet<string> ResourceJson { get; }
	
	public static ImmutableHashSet<string> TaskJson { get; }
	public static ImmutableHashSet<string> TaskAssigneeJson { get; }
	
	public static ImmutableHashSet<string> UserJson { get; }
	
	public static ImmutableHashSet<string> JsonBase { get; }
	public static ImmutableHashSet<string> NoteJson { get; }
	
	/// <summary>
	/// Assignments run top to bottom, once, before the class is first used. JsonBase must come
	/// first and NoteJson before the note copies, because spreading a set that is still null would
	/// throw.
	/// </summary>
	static JsonFields()
	{
		// CreatedOn and ModifiedOn, the base that every set below spreads.
		JsonBase = Create(
			"CreatedOn",
			"ModifiedOn"
		);
		
		// Four names: the two timestamps plus NoteText and NoteAudio.
		NoteJson = Create([
			.. JsonBase,
			
			"NoteText",
			"NoteAudio",
		]);
		
		// Hash-set semantics drop any name repeated between the spread sources and this list,
		// comparing without regard to case, so overlap is harmless.
		ContactJson = Create([
			.. JsonBase,
			
			.. JsonFields_Models_ContactJson.Values,
			
			"ContactType",
			"Company",
			"PictureName",
			"ContactPictureFile",
			"IsPrivate",
			"SortName",
			"ContactId",
			"ContactStatus",
			"JobTitle",
			"MiddleName",
			"Salutation",
			"ContactTypes",
		]);
		
		ContactJsonType = Create([
			.. JsonBase,
			
			"Id",
			"Description",
		]);
		
		ContactAddressJson = Create([
			.. JsonBase,
			
			"Street",
			"Street2",
			"City",
			"State",
			"Zip",
			"Country",
		]);
		
		ContactEmailJson = Create([
			.. JsonBase,
			
			"Email",
		]);
		
		ContactRelatedContactJson = Create([
			.. JsonBase,
			
			"CompanyName",
			"RelatedContactId",
			"Relationship",
		]);
		
		// Copies NoteJson's four names into a new set with the same comparer. Contact notes add no
		// fields of their own.
		ContactNoteJson = Create(NoteJson.ToArray());
		
		ExpenseActivityJson = Create([
			.. JsonBase,
			
			"Id",
			"ExpenseId",
			"ExpenseCostTime",
			"FeeEarnerType",
			"FeeId",
			"HourlyRate",
			"UnitType",
			"BillableStatus",
			"Description",
			"StartTimeZoneId",
			"EndTimeZoneId",
		]);
		
		MatterJson = Create([
			.. JsonBase,
			.. JsonFields_Models_MatterJson.Values,
			
			"Manager",
			"Paralegal",
			"ResponsibleAttorney",
			"ContactId",
			"ClientName",
			"Description",
			"Opponents",
			"PracticeArea",
			"AssociatedNotes",
			"Address",
		]);
		
		// The manager, paralegal and responsible-attorney sets are identical, each holding the
		// timestamps plus Id, yet they are kept as separate sets.
		MatterManagerJson = Create([
			.. JsonBase,
			
			"Id",
		]);
		
		MatterParalegalJson = Create([
			.. JsonBase,
			
			"Id",
		]);
		
		MatterResponsibleAttorneyJson = Create([
			.. JsonBase,
			
			"Id",
		]);
		
		MatterParticipatingContactJson = Create([
			.. JsonBase,
			
			"ContactId",
			"ContactRole",
			"Notify",
		]);
		
		// Same four names as NoteJson.
		MatterNoteJson = Create(NoteJson.ToArray());
		
		MatterStageJson = Create([
			.. JsonBase,
			
			"Id",
			"Date",
		]);
		
		PracticeAreaJson = Create([
			.. JsonBase,
			
			"Id",
			"Date",
			"Name",
			"Title",
		]);
		
		CalendarEntryCategoryJson = Create([
			.. JsonBase,
			
			"Id",
			"Name",
			"Color",
		]);
		
		CalendarEntryJson = Create([
			.. JsonBase,
			
			"Id",
			"Name",
			"Color",
			"CategoryId",
			"MatterId",
			"Description",
			"Start",
			"End",
		]);
		
		CalendarEntryParticipantJson = Create([
			.. JsonBase,
			
			"CalendarEntryId",
			"Participants",
		]);
		
		ResourceJson = Create([
			.. JsonBase,
			
			"Id",
			"Start",
			"End",
			"Type",
			"MatterId",
			"Title",
			"Description",
		]);
		
		TaskJson = Create([
			.. JsonBase,
			
			"Id",
			"Date",
			"Name",
		]);
		
		TaskAssigneeJson = Create([
			.. JsonBase,
			
			"Id",
		]);
		
		UserJson = Create([
			.. JsonBase,
			
			"Name",
			"Type",
			"Groups",
		]);
	}
	
	/// <summary>
	/// Builds the set with InvariantCultureIgnoreCase, so "id" and "Id" match. Duplicate inputs
	/// become one entry, and a call with no arguments yields an empty set.
	/// </summary>
	public static ImmutableHashSet<string> Create(params string[] Values)
		=> Values.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
}
