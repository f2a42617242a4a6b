/*
 * Turns each email input into at most one unmapped email packet, and only when the test-code
 * include option is enabled; otherwise it yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Tornedex.Agents
{
    class TestCodeAgent : Agent<EmailJson, Include_Any>
    {
        /// <summary>
        /// Must be set at construction; it is the switch that decides whether anything is emitted.
        /// </summary>
        public required Include_TestCode Include_TestCode { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            if (Include_TestCode.IsEnabled())
            {
                // Missing ids get a random one. The full qualification is needed because the local
                // named Frame below is in scope here.
                var id = Input.Id ?? UniversalMigrator.Storage.Frame.RandomId();

                var Frame = new Frame<UnmappedEntityPacket>()
                {
                    Original = { Id = id, Kind = CommunicationPacketKind.Email },
                    Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
                };

                // The input's metadata is attached before the frame is built and yielded.
                yield return Frame.WithMeta(Input).Create();
            }
        }
    }
}
