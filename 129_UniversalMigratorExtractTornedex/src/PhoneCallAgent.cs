/*
 * Turns each phone-call record from the Tornedex query into one communication packet of kind
 * PhoneCall. The packet carries subject, body, time range, the serialized source and view URL,
 * plus metadata from the input. When the communication include setting is disabled, nothing is
 * yielded, so the agent produces no output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
    class PhoneCallAgent : QueryAgent<PhoneCallJson, Include_Any>
    {
        public required Include_Communication Include_Communication { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(PhoneCallJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            // A missing record id falls back to Constants.None rather than staying null.
            String communicationId = Input.Id ?? Constants.None;

            if (Include_Communication.IsEnabled())
            {
                // Start and end are taken as a pair. Once ActualStart is set, ActualEnd is used
                // even if it is null; otherwise both scheduled values are used. For example, no
                // actual start with a schedule of 09:00–09:30 gives 09:00–09:30.
                DateTimeOffset? fromDate = Input.ActualStart ?? Input.ScheduledStart;
                DateTimeOffset? toDate = Input.ActualStart != null ? Input.ActualEnd : Input.ScheduledEnd;

                Frame<CommunicationPacket> packet = new Frame<CommunicationPacket>()
                {
                    Original =
                    {
                        Id = communicationId,
                        Kind = CommunicationPacketKind.PhoneCall,
                        Subject = Input.Subject.Coalesce(),
                        Body = TextMember.FromHtmlOrText(Input.Description),
                        Date =
                        {
                            From = fromDate,
                            Till = toDate,
                        }
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                }
                .WithMeta(Input);

                yield return packet.Create();
            }
        }
    }
}
