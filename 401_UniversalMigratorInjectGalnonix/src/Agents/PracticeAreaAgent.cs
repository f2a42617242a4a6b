/*
 * Turns a migrated practice area into a target practice area using the default API client. It
 * first looks for a cached practice area whose Name equals the computed reference code or whose
 * Description equals the computed subject, and creates a new one only when none matches. It
 * returns null when no default client is set.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

using static System.String;

using ApiClient = UniversalMigrator.Connectivity.Galnonix.ApiClient;

namespace UniversalMigrator.Inject.Galnonix.Agents
{
    internal class PracticeAreaAgent :
        Agent<PracticeAreaPacket, string, PracticeAreaJson, Include_PracticeArea>
    {
        public required UniversalMigrator.Common.Galnonix.Agents.PracticeAreaApiCache PracticeAreas { protected get; init; }

        protected override async Task<PracticeAreaJson?> InjectItemAsync(
        Frame<PracticeAreaPacket> Input,
        ConcurrentInjectorAgent9Context Context)
        {
            PracticeAreaJson? Output = null;
            ApiClient? DefaultClient = ApiClients.DefaultClient;
            if (DefaultClient != null)
            {
                string DisplayNumber = MigrationHelpers.ReferenceCode_Computed(Input.Final, Input.Id);
                string DisplayName = Input.Final.Subject_Computed();
                if (Output == null)
                {
                    // The first cached entry that matches either the name or the description is
                    // reused. This prevents a second practice area from being created for the same
                    // source record.
                    Output = PracticeAreas.Values
                        .Where(x => x.Name.AsText().Equals(DisplayNumber) || x.Description.AsText().Equals(DisplayName))
                        .FirstOrDefault();
                }

                if (Output == null)
                {
                    // The new practice area is billable. Its name is the reference code and its
                    // description is the subject, which are the same two values the lookup above
                    // compares.
                    PracticeAreaJson NewPracticeArea = new PracticeAreaJson
                    {
                        Billable = true,
                        Name = DisplayNumber,
                        Description = DisplayName,
                        TransactionLevyType = Empty,
                        ExtraFlags = default,
                        Modified = default,
                        Status = default,
                    };

                    Output = await DefaultClient.PracticeArea.AddAsync(NewPracticeArea).DefaultAwait();
                }
            }

            return Output;
        }
    }
}
