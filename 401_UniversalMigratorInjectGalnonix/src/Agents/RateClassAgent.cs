/*
 * Creates a rate group in the target system from a migrated rate class using the default API
 * client. Each user row stored under the rate class's id becomes one rate entry. That entry holds
 * the user's migrated id and the row's hourly rate. The group is named after the subject, or after
 * the computed reference code when the subject is blank. The group is always added, without first
 * looking for an existing one, and the result is null when no default client is set.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Galnonix.Agents;

internal class RateClassAgent :
    Agent<RateClassPacket, string, RateClassJson, Include_RateClass>
{
    public required UniversalMigrator.Storage.InMemory.Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    public required UniversalMigrator.Storage.InMemory.RateClassUser_Rows RateClassUsers { protected get; init; }

    protected override async Task<RateClassJson?> InjectItemAsync(
        Frame<RateClassPacket> Input,
        ConcurrentInjectorAgent9Context Context)
    {
        RateClassJson? Output = null;
        ApiClient? DefaultClient = ApiClients.DefaultClient;
        if (DefaultClient != null)
        {
            List<RateClassRateJson> Rates = new List<RateClassRateJson>();
            // Rows are looked up by the rate class's source id. Each row's participant must
            // already have a migrated id in Users.
            foreach (var RateClassUser in RateClassUsers.ByRateClass.SafeGetValue(Input.Id))
            {
                string UserId = StorageAccess.GetOrThrow(RateClassUser, Users, x => x.Final.Participant.Id);
                // The task, effective date and rate group id are left at their defaults. Only the
                // user and hourly rate are carried over.
                RateClassRateJson RateEntry = new RateClassRateJson
                {
                    UserId = UserId,
                    Rate = RateClassUser.Final.HourlyRate,
                    TaskId = default!,
                    Effective = default,
                    RateGroupId = default!,
                };
                Rates.Add(RateEntry);
            }

            // Candidates are taken in order. For example, a blank subject with reference code
            // "RC-3" gives the name "RC-3".
            string?[] Names = [Input.Final.Subject, MigrationHelpers.ReferenceCode_Computed(Input.Final, Input.Id)];
            string Name = Names.WhereIsNotBlank().Coalesce();

            RateClassJson NewRateClass = new RateClassJson
            {
                Name = Name,
                Description = Input.Final.Description,
                Rates = [..Rates],
                ParentRateGroupId = default!,
                SubRateGroup = default,
            };

            Output = await DefaultClient.RateClass.AddAsync(NewRateClass).DefaultAwait();
        }

        return Output;
    }
}
