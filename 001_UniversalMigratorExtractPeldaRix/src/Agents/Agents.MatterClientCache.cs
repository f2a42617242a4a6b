/*
 * Picks at most one LegalEntity participant per matter as its client and serves the picks through
 * a lookup keyed by matter id. GetValuesAsync groups participants from the participant cache by
 * matter and walks a fixed chain of fallbacks. The last step matches configured roles against role
 * names built by GetRoles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using U = UniversalMigrator.Extract.PeldaRix.Legacy;
using static System.Text.RegularExpressions.Regex;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class MatterClientCache : System.Threading.Tasks.AsyncLookup<long, U.MatterParticipant>
{
	public required MatterParticipantCache Cache { protected get; init; }
	public required Detect_MatterClient_When_OnlyOneContactIsLinked Detect_MatterClient_When_OnlyOneContactIsLinked { protected get; init; }
	public required Detect_MatterClient_When_ContactHasRole_Resolved Detect_MatterClient_When_ContactHasRole { protected get; init; }

	public required PicklistItem1Cache GroupItems { protected get; init; }
	public required PicklistItem2Cache GroupItemChildren { protected get; init; }

	protected override long GetId(U.MatterParticipant Input) => Input.MatterId;

	/// <summary>
	/// Role names come from the boolean flags plus the subjects of the linked picklist item and
	/// child item, skipping ids that don't resolve and blank subjects. The set ignores case, so
	/// duplicates collapse.
	/// </summary>
	protected HashSet<string> GetRoles(U.MatterParticipant Input)
	{
		var Roles = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
		if (Input.IsDefendant) Roles.Add("Defendant");
		if (Input.IsDefendant) Roles.Add("Respondent");
		if (Input.IsClient) Roles.Add("Client");
		if (Input.IsInjured) Roles.Add("Injured");
		if (Input.IsCarbonCopy) Roles.Add("Cc");
		if (Input.IsWitness) Roles.Add("Witness");
		if (Input.IsBilling) Roles.Add("Billing");

		var GroupItemRole = GroupItems.ById.TryGetValue(Input.GroupItemRoleId);
		if (GroupItemRole?.Subject is string GroupItemRole_Name && GroupItemRole_Name.IsNotBlank())
			Roles.Add(GroupItemRole_Name);

		var GroupItemChildRole = GroupItemChildren.ById.TryGetValue(Input.GroupItemChildRoleId);
		if (GroupItemChildRole?.Subject is string GroupItemChildRole_Name && GroupItemChildRole_Name.IsNotBlank())
			Roles.Add(GroupItemChildRole_Name);

		return Roles;
	}

	protected override IAsyncEnumerable<U.MatterParticipant> GetValuesAsync()
	{
		// For each matter the client is the first IsClient participant, else the first IsBilling
		// one. Failing those, it is the sole participant when the single-contact rule is enabled
		// and exactly one exists; otherwise role matching decides. So a matter with two unflagged
		// participants falls through to role matching.
		var Values =
			from G in Cache.SafeValues.Where(x => x.ParticipantType is U.MatterParticipantType.LegalEntity).GroupBy(x => x.MatterId).Select(G => G.ToList()).ToList()
			let Client = G.Where(x => x.IsClient).FirstOrDefault()
			let Billing = Client ?? G.Where(x => x.IsBilling).FirstOrDefault()
			let ByFlags = Billing ?? (Detect_MatterClient_When_OnlyOneContactIsLinked.IsEnabled() && G.Count == 1 ? G.FirstOrDefault() : null)
			let ByMatch = ByFlags
				?? (
					from DefinedRoleToMatch in Detect_MatterClient_When_ContactHasRole.Values
					from Contact in G
					from RoleValue in GetRoles(Contact)
					where DefinedRoleToMatch.IsMatch(RoleValue)
					select new { DefinedRoleToMatch, Contact, RoleValue })
					.ToList()
					.FirstOrDefault()
					?.Contact

			select ByMatch
			;

		foreach (var Group in Values)
		{
		}

		// At most one detected LegalEntity client per matter is returned, so each is
		// keyed by its MatterId.
		return Values.OfType<U.MatterParticipant>().ToAsyncEnumerable();
	}
}
