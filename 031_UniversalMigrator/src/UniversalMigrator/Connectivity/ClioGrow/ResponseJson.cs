/*
 * Every list and single object that a response can carry is held in one record, so one type can
 * read any response shape. Members that are left unset stay null. ResponseJsonExtensions reads
 * these members back by element type, so a caller asks for a type and does not need to know which
 * member holds it.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record ResponseJson : JsonBase
{
	public ImmutableArray<TagJson>? Tags { get; init; } = default!;

	public ImmutableArray<ReferralSourceJson>? Sources { get; init; } = default!;

	public ImmutableArray<ContactStatusJson>? Statuses { get; init; } = default!;

	public ImmutableArray<MatterTypeJson>? Matter_Types { get; init; } = default!;

	public ImmutableArray<MatterStageJson>? Matter_Statuses { get; init; } = default!;

	public ImmutableArray<MatterLocationJson>? Locations { get; init; } = default!;

	public ImmutableArray<CustomFieldDefinitionJson>? Lex_Customs { get; init; } = default!;

	/// <summary>
	/// The past and upcoming timelines share one element type, so a lookup by type merges both of
	/// them.
	/// </summary>
	public ImmutableArray<TimelineEntryJson>? Past_Timeline { get; init; } = default!;

	public ImmutableArray<TimelineEntryJson>? Upcoming_Timeline { get; init; } = default!;

	public ImmutableArray<SignableDocumentFileJson>? Letters { get; init; } = default!;

	public ImmutableArray<IntakeDocumentFileJson>? Intake_Forms { get; init; } = default!;

	/// <summary>
	/// Contacts and Matters hold SlugJson wrappers rather than ContactJson or MatterJson, so a
	/// lookup for ContactJson finds only the single Contact.
	/// </summary>
	public ImmutableArray<SlugJson<ContactJson>>? Contacts { get; init; } = default!;

	public ImmutableArray<SlugJson<MatterJson>>? Matters { get; init; } = default!;

	public AccountJson? Account { get; init; } = default!;

	public ContactJson? Contact { get; init; } = default!;

	public MatterJson? Matter { get; init; } = default!;

	public UserJson? User { get; init; } = default!;
}
