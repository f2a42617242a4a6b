/*
 * Turns each Sync item from the matter package cache into participating-user frames linking the
 * matter to its staff. Four staff slots are each mapped to a role name: Credit to originating,
 * Responsible to supervising, Acting to responsible and Assisting to assisting attorney. Each
 * frame gets an id built from the matter id and the role. All four slots are gated by the same
 * participating-user include switch, so a matter yields either every role frame or none. Frames
 * are created through CreateIfValid rather than unconditionally.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Fields;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterOriginatingUserAgent: Agent<Sync, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required MatterPackageCacheQuery Cache { protected get; init; }

    public required FirmUserCache Users { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Sync Input, QueryExtractorInputContext InputContext)
    {
        // A missing staff slot gives a null id, and the `?? null!` only silences nullable
        // warnings. The null is still passed on to GetStaffId below.
        var filtered	= new (bool include, string Preference, string Role)[]
        {
            (Include_MatterParticipatingUser.IsEnabled(), Input.Matter?.Staff?.Credit?.Id		          ?? null!, CustomFieldDefinitionPacketNames.OriginatingAttorney),
            (Include_MatterParticipatingUser.IsEnabled(), Input.Matter?.Staff?.Responsible?.Id		       ?? null!, CustomFieldDefinitionPacketNames.SupervisingAttorney),
            (Include_MatterParticipatingUser.IsEnabled(), Input.Matter?.Staff?.Acting?.Id	          	?? null!, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
            (Include_MatterParticipatingUser.IsEnabled(), Input.Matter?.Staff?.Assisting?.Id	         ?? null!, CustomFieldDefinitionPacketNames.AssistingAttorney),
        };

        // Computed once and shared by every role frame of this matter.
        var matterId        = GetMatterId (Input.MatterId ?? null!);

        foreach(var (include, Preference, Role) in filtered)
        {
	        if(!include)
		        continue;

	        var userId      = GetStaffId(Preference);

	        yield return new Frame<MatterParticipatingEntityPacket>
	        {
		        Original =
		        {
			        Id                      = Frame.AggregateId(matterId, Role),
			        Matter                  = { Id = matterId },
			        Participant =
			        {
				        Type                = UniversalMigrator.Storage.MigrationDbContextTables.UserPacket,
				        Id                  = userId,
				        Role                = Role,
			        },
		        },
	        }.CreateIfValid();
        }
    }

    /// <summary>
    /// The cache query object itself serves as the item sequence.
    /// </summary>
    protected override IAsyncEnumerable<Sync> GetItemsAsync(CancellationToken Token) => Cache;
}
