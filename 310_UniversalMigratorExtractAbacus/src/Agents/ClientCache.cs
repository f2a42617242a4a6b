/*
 * Builds a map from matter id to a chosen client contact id when initialized. SelectClient runs on
 * each matter's relationship group from MatterRelationships.ByIds and tries three rules in turn,
 * moving on only while the result is still blank. Matters left without a client are not put in the
 * map. ByMatterId is empty until InitializeAsync runs, and its content depends on what
 * MatterRelationships and Contacts hold at that moment.
 */
using System.Collections.Immutable;

using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ClientCache : AsyncInitializer
{
	public required global::UniversalMigrator.Agents.Detect_MatterClient_When_OnlyOneContactIsLinked Detect_MatterClient_When_OnlyOneContactIsLinked { protected get; init; }
	public required global::UniversalMigrator.Agents.Detect_MatterClient_When_ContactHasRole_Resolved Detect_MatterClient_When_ContactHasRole { protected get; init; }
	public required global::UniversalMigrator.Agents.Detect_MatterClient_When_ContactHasCategory_Resolved Detect_MatterClient_When_ContactHasCategory { protected get; init; }
	public required MatterRelationshipCache MatterRelationships { protected get; init; }
	public required ContactCache Contacts { protected get; init; }

	public ImmutableDictionary<string, string> ByMatterId { get; private set; } = ImmutableDictionary<string, string>.Empty;

	protected override async Task InitializeAsync()
	{
		// Pairs each group's key with its selected client and drops groups whose client is blank.
		ByMatterId = MatterRelationships.ByIds.AsParallel().SingleThreadInDebug().Select(x => new { x, Key = x.Key }).Select(x => new { x, Value = SelectClient(x.x) }).Where(x => x.Value.IsNotBlank()).Select(x => (x.x.Key, x.Value!)).ToImmutableDictionary();
	}

	private string? SelectClient(IEnumerable<Relationship> Relationships)
	{

		string? ClientId = null;
		// Applies only when the matter has exactly one relationship; that contact id is taken
		// without checking Contacts.ById.
		if (ClientId.IsBlank() && Detect_MatterClient_When_OnlyOneContactIsLinked.IsEnabled() && Relationships.Count() == 1)
		{
			ClientId = Relationships.FirstOrDefault()?.ContactId;
		}

		if (ClientId.IsBlank())
		{
			// Candidates are listed by configured role value first, then by relationship, and only
			// contacts found in Contacts.ById remain.
			ClientId = Detect_MatterClient_When_ContactHasRole.Values.SelectMany(x => Relationships, (x, y) => new { x, y }).Where(x => x.x.IsMatch(x.y.RelationshipTypeId)).Select(x => new { x, Contact = Contacts.ById.TryGetValue(x.y.ContactId, null) }).Where(x => x.Contact != null).Select(x => x.Contact!).Select(x => x.Id).ToList().Coalesce();
		}

		if (ClientId.IsBlank())
		{
			// Same pairing as the role rule, but each value is matched against the contact's
			// Class1 rather than the relationship type.
			ClientId = Detect_MatterClient_When_ContactHasCategory.Values.SelectMany(x => Relationships, (x, y) => new { x, y }).Select(x => new { x, Contact = Contacts.ById.TryGetValue(x.y.ContactId, null) }).Where(x => x.Contact != null).Where(x => x.x.x.IsMatch(x.Contact!.Class1)).Select(x => x.Contact!).Select(x => x.Id).ToList().Coalesce();
		}

		return ClientId;
	}
}
