/*
 * Links users to matters on the target API for participation packets whose participant is a user.
 * Matter and user ids come from earlier migration results. When the role is an attorney role, the
 * agent first fetches the matter. It then queues commands that clear the flag on the current
 * holder, ahead of the command that adds the new user with the flag set. The commands run one
 * after another, and the last response becomes the item's result.
 */
namespace UniversalMigrator.Inject.ZenleVik.Agents;

class MatterParticipatingUserAgent : Agent<MatterParticipatingEntityPacket, Include_MatterParticipatingUser, JsonBase<long>>
{
    public required Map_Id_To_Result<MatterPacket, long> MatterResults
    {
        protected get;
        init;
    }

    public required Map_Id_To_Result<UserPacket, long> UserResults
    {
        protected get;
        init;
    }

    protected override async Task<JsonBase<long>?> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context,
        ApiClient ApiClient, UserJson CurrentUser)
    {
        // The role is checked against the two attorney role names before any ids are resolved.
        StorageAccess.AssertIfInvalid(Input, x => x.Final.Participant.Role, CustomFieldDefinitionPacketNames.ResponsibleAttorney,
            CustomFieldDefinitionPacketNames.OriginatingAttorney);
        // Source ids become target ids through the results of earlier matter and user injection.
        var MatterId = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Matter.Id);
        var NewUserId = StorageAccess.GetOrThrow(Input, UserResults, x => x.Final.Participant.Id);
        var IsResponsibleAttorney = Input.Final.Participant.Role.AsText().Equals(CustomFieldDefinitionPacketNames.ResponsibleAttorney);
        var IsOriginatingAttorney = Input.Final.Participant.Role.AsText().Equals(CustomFieldDefinitionPacketNames.OriginatingAttorney);

        List<MatterUserCommand> Requests = [];
        // Only the attorney roles need the current staff, and one fetch serves both checks.
        if (IsOriginatingAttorney || IsResponsibleAttorney)
        {
            var Matter = await Concurrent_Http_Requests.InvokeAsync(() =>ApiClient.Matter.SelectAsync(MatterId));
            if (IsOriginatingAttorney)
            {
                // Only the first staff entry holding the flag is cleared. If the matter or such an
                // entry is missing, nothing is queued.
                if (Matter?.Staff.EmptyIfNull().Where(x => x.Originating_Lawyer).FirstOrDefault()?.Id is { } IsOriginatingAttorneyId)
                {
                    MatterUserCommand PreviousOriginatingLawyer = new()
                    {
                        Matter = new()
                        {
                            Id = MatterId,
                        },
                        User = new()
                        {
                            Id = IsOriginatingAttorneyId,
                        },
                        Originating_Lawyer = false
                    };
                    Requests.Add(PreviousOriginatingLawyer);
                }
            }
            if (IsResponsibleAttorney)
            {
                if (Matter?.Staff.EmptyIfNull().Where(x => x.Lead_Lawyer).FirstOrDefault()?.Id is { } ResponsibleAttorneyId)
                {
                    MatterUserCommand PreviousResponsibleAttorney = new()
                    {
                        Matter = new()
                        {
                            Id = MatterId,
                        },
                        User = new()
                        {
                            Id = ResponsibleAttorneyId,
                        },
                        Lead_Lawyer = false
                    };
                    Requests.Add(PreviousResponsibleAttorney);
                }
            }
        }
        // Example: a responsible attorney role, with user 7 as the current lead lawyer and user 12
        // as the new user, gives {7, Lead_Lawyer=false} and then {12, Lead_Lawyer=true}. Other
        // roles get a plain link with neither flag.
        MatterUserCommand Request = new()
        {
            Matter = new()
            {
                Id = MatterId,
            },
            User = new()
            {
                Id = NewUserId,
            }
        };
        if (IsResponsibleAttorney)
            Request = Request with
            {
                Lead_Lawyer = true
            };
        if (IsOriginatingAttorney)
            Request = Request with
            {
                Originating_Lawyer = true
            };
        Requests.Add(Request);
        MatterUserJson? Result = null;
        // Requests are sent in list order, so the clearing commands go out before the new
        // assignment. Result keeps only the last response.
        foreach(var Request_ in Requests)
        {
            Result = await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.MatterUser.InsertAsync(Request_));
        }
        // Requests always holds at least the new link, so this fallback with the matter id applies
        // only when the last insert returns null.
        return Result ?? new()
        {
            Id = MatterId
        };
    }

    /// <summary>
    /// Participants of other types are filtered out here, so only user participants reach
    /// InjectItemAsync.
    /// </summary>
    protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet) =>
            base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
}
