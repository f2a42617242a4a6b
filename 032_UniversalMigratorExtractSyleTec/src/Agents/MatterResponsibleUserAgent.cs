/*
 * Turns responsible-name records into matter participation packets that name the child as the
 * matter's responsible attorney. Both names are looked up in the name cache. A record yields
 * nothing unless participation is included, the parent is a matter and the child is a user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.SyleTec.Agents;

class MatterResponsibleUserAgent : Agent<NameResponsibleName, Include_Any>
{	
	public required NameCache Names { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(NameResponsibleName Input, QueryExtractorInputContext InputContext)
	{
		Name? Matter = Names.ById.TryGetValue(Input.ParentNameId);
		Name? User = Names.ById.TryGetValue(Input.ChildNameId);
		if (Include_MatterParticipatingUser.IsEnabled() && Matter?.Type.IsMatter() == true && User?.Type.IsUser() == true)
		{
			string MatterId = $"{Input.ParentNameId}";
			string UserId = $"{Input.ChildNameId}";

			// The id combines record id, detail id, matter and user, so rows sharing a record id
			// but differing in detail still get distinct ids.
			var AgentId = Frame.AggregateId(AgentType, $"{Input.Id}", $"{Input.DetailId}", MatterId, UserId);

			yield return new MatterParticipatingEntityPacket()
			{
				Id = AgentId,
				Matter = new() { Id = MatterId },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = UserId,
					Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
				}
			}.CreateIfValid();
		}
	}
}
