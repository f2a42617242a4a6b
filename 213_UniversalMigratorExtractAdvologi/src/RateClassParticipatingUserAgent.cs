/*
 * Turns rate records from a cached rate query into storage frames that link a rate class to a
 * participating user at an hourly rate. GetItemsAsync supplies the records, and ConvertItemAsync
 * yields at most one frame for each record.
 */
namespace UniversalMigrator.Extract.Advologix.Agents
{
    using UniversalMigrator.Agents;
    using UniversalMigrator.Storage;

    internal class RateClassParticipatingUserAgent : Agent<Connectivity.Advologix.Json.RateJson, Include_Any>
    {
        public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

        public required Common.Advologix.Agents.RateApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Connectivity.Advologix.Json.RateJson Input, QueryExtractorInputContext InputContext, Connectivity.Advologix.ApiClient ApiClient)
        {
            // The id is checked before the include flag, so a record without an id throws even
            // when this include is disabled.
            var Id = Input.Id ?? throw new NullReferenceException();

            // When disabled, the record yields nothing.
            if (this.Include_RateClassParticipatingUser.IsEnabled())
            {
                var Status = GetPacketStatus(Input);

                // A missing rate group or timekeeper id throws here, so no frame is yielded with
                // an empty reference; the serialized input is kept as source content.
                var Packet = new Storage.Frame<Storage.RateClassParticipatingEntityPacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = Id,
                        HourlyRate = Input.Rate,
                        RateClass =
                        {
                            Id = Input.RateGroupId ?? throw new NullReferenceException()
                        },
                        Participant =
                        {
                            Type = Storage.MigrationDbContextTables.UserPacket,
                            Id = Input.TimekeeperId ?? throw new NullReferenceException()
                        }
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                }.WithMeta(Input).Create();

                yield return Packet;
            }
        }

        protected override IAsyncEnumerable<Connectivity.Advologix.Json.RateJson> GetItemsAsync(CancellationToken Token)
        {
            // The items come straight from the injected Cache query.
            return this.Cache;
        }
    }
}
