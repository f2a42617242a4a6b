/*
 * Turns each cached legacy matter-user record into one user participant packet, or into nothing
 * when the matter-participating-user include is off. The legacy role is matched case-insensitively
 * against the two attorney roles and renamed to the packet's attorney names; any other role passes
 * through unchanged.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Packets;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class MatterOriginatingUserAgent : Agent<MatterOriginatingUser, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required MatterOriginatingUserCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterOriginatingUser Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id;
		var role = Input.Role;
		// Upper-casing is used only for the match, so an unmatched role keeps its original text
		// and casing.
		role = role.ToUpperInvariant() switch
		{
			LegacyRoles.ResponsibleAttorney => CustomFieldDefinitionPacketNames.ResponsibleAttorney,
			LegacyRoles.OriginatingAttorney => CustomFieldDefinitionPacketNames.OriginatingAttorney,
			_ => role
		};
		// Both branches test the same include, so the result depends only on whether it is
		// enabled, not on the role.
		var Include_Participant = ((Include_MatterParticipatingUser.IsEnabled() && role == CustomFieldDefinitionPacketNames.OriginatingAttorney) || (Include_MatterParticipatingUser.IsEnabled() && role != CustomFieldDefinitionPacketNames.OriginatingAttorney));
		if (Include_Participant)
		{
			// The packet id combines the record id with the user table name, as the contact agent
			// does with the contact table name.
			var __IntermediateValue__ =
								new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(id, MigrationDbContextTables.UserPacket),
						Percentage = Input.Percent,
						Matter = { Id = Input.MatterId },
						Participant =
							{
								Type = MigrationDbContextTables.UserPacket,
								Id = Input.UserId,
								Role = role
							}
					}
				}
			.Create();
			yield return __IntermediateValue__;
		}
	}

    /// <summary>
    /// Items come straight from the injected cache, so the token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<MatterOriginatingUser> GetItemsAsync(CancellationToken Token) => Cache;
}
