/*
 * Maps each legacy office record to an office frame keyed by the id from GetOfficeId, carrying its
 * reference code and description, but only while the office include is enabled.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

using QueryExtractors = Legacy;
using QueryEntities = Legacy;

    internal class OfficeAgent : Agent<QueryEntities.Office, Include_Any>
    {
        public required Include_Office Include_Office { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(QueryEntities.Office Input, QueryExtractorInputContext InputContext)
        {
            // The id is resolved before the include check, so the lookup runs even for records
            // that then yield nothing.
            string id = GetOfficeId(Input.Id);
            if (Include_Office.IsEnabled())
            {
                var computedValue = new
                    Storage.Frame<Storage.OfficePacket>
                    {
                        Original =
                        {
                            Id = id,
                            ReferenceCode = Input.RefferenceCode,
                            Description = Input.Description
                        }
                    }.Create();

                yield return computedValue;
            }
        }
    }
