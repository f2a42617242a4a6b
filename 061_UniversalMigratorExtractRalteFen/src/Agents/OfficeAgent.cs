/*
 * Converts each office record into an office packet when the office include is enabled. Records
 * without an Id yield nothing. The update time is explicitly shifted into the target time zone,
 * and the updater is resolved by user Id rather than username.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

using UniversalMigrator.Extract.RalteFen;
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents
{
    internal class OfficeAgent : Agent<Office, Include_Any>
    {
        public required Include_Office Include_Office { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            Office Input,
            QueryExtractorInputContext InputContext)
        {
            if (string.IsNullOrEmpty(Input.Id))
                yield break;

            var id = GetOfficeId(Input.Id);

            if (Include_Office.IsEnabled())
            {
                Frame<OfficePacket> framable = new Frame<OfficePacket>()
                    .With(static x => x.Id, id)
                    .With(static x => x.Subject, Input.Subject)
                    .With(static x => x.Updated.At, Input.Updated_At.WithTimeZone(TargetTimeZone.Value))
                    .With(static x => x.Updated.By, PolymorphicIds.FromUser(GetUserId(Input.Updated_ById)));

                // Create is used here instead of CreateIfValid, so there is no null result to
                // check.
                Frame<OfficePacket> i = framable
                    .WithMeta(Input, TargetTimeZone)
                    .Create();
                yield return i;
            }
        }
    }
}
