/*
 * Turns each legacy matter participant into one matter-participating-entity frame for every matter
 * linked to the participant's account, but only when the participating-contact include option is
 * enabled. The matters come from an account-keyed cache, the role text from a reference-code
 * cache, and the participant's type and id from the client cache.
 */
namespace UniversalMigrator.Extract.WelnoVo.Agents;

using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

internal class MatterParticipantAgent : Agent<MatterParticipant, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required MatterAccountLinkCache_ByAccount Cache { protected get; init; }
	public required MatterParticipantRolesCache_ByReferenceCode Roles { protected get; init; }
	public required ClientCache Clients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipant Input, QueryExtractorInputContext InputContext)
	{
		string participantId = GetMatterParticipantId(Input.Id);

		// When the option is disabled, the enumeration ends without yielding anything.
		if (this.Include_MatterParticipatingContact.IsEnabled())
		{
			// An account can be linked to zero or more matters
			var accountMatters = this.Cache.ByIds[Input.AccountId].ToImmutableArray();

			foreach (var accountMatter in accountMatters)
			{
				var matterId = GetMatterId(accountMatter.Id);

				// Joining the participant and matter ids keeps frames distinct when one
				// participant sits on several matters.
				var id = Frame.PrefixId(participantId, matterId);

				var role = GetMatterParticipantRolesDescription_ByReferenceCode(this.Roles, Input.RoleReferenceCode);

				// The type and id come from the client cache; the name participantId2 keeps them
				// apart from the converted participantId above.
				var (participantType, participantId2) = GetParent_ById(Input.ParticipantId, this.Clients);

				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = id,
						Matter = { Id = matterId },
						Participant =
						{
							Type = participantType,
							Id = participantId2,
							Role = role
						}
					}
				}.CreateIfValid();
			}
		}
	}
}
