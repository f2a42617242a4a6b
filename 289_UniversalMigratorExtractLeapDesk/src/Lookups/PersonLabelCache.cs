/*
 * Turns the twenty numbered person labels on the firm from FirmUserCache into (number, label)
 * pairs for the dictionary, keeping only the labels that are set.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class PersonLabelCache : AsyncDictionary<int, PersonLabel, (int Id, PersonLabel data)>
    {
        public required FirmUserCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<(int Id, PersonLabel data)> GetValuesAsync()
        {
            // Null when the firm user list, its firm or its labels are missing, and then nothing
            // is yielded.
            var personLabels = Cache.Value?.Firm?.PersonLabels;

            if (personLabels != null)
            {
                // The number paired with each label is its position, 1 to 20, matching the
                // property suffix, so ids stay fixed however many labels are empty.
                var labels = new (int Id, PersonLabel data)[]
                {
                    (1, personLabels.Label1),
                    (2, personLabels.Label2),
                    (3, personLabels.Label3),
                    (4, personLabels.Label4),
                    (5, personLabels.Label5),
                    (6, personLabels.Label6),
                    (7, personLabels.Label7),
                    (8, personLabels.Label8),
                    (9, personLabels.Label9),
                    (10, personLabels.Label10),
                    (11, personLabels.Label11),
                    (12, personLabels.Label12),
                    (13, personLabels.Label13),
                    (14, personLabels.Label14),
                    (15, personLabels.Label15),
                    (16, personLabels.Label16),
                    (17, personLabels.Label17),
                    (18, personLabels.Label18),
                    (19, personLabels.Label19),
                    (20, personLabels.Label20),
                };

                foreach (var item in labels)
                {
                    var (Id, data) = item;

                    // Unset labels are skipped, leaving gaps: if only Label1 and Label3 are set,
                    // the pairs yielded are (1, Label1) and (3, Label3).
                    if (data != null)
                    {
                        yield return (Id, data);
                    }
                }
            }
        }
    }
}
