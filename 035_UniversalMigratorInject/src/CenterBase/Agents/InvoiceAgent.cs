/*
 * Sends one AR invoice to the remote service as an object instance and returns the id the service
 * reports. It takes the invoice's matter from an invoice-to-matter map, then that matter's
 * injected id, then the matter's client contact and that contact's injected id. The issue date
 * falls back through several sources, and the expected totals come from the invoice's override
 * values. Nothing is sent when no API client or object type id is available.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Storage.FrameExceptions;
using CommandBuilder = UniversalMigrator.Connectivity.CenterBase.CommandBuilder;

namespace UniversalMigrator.Inject.CenterBase.Agents;

internal class InvoiceAgent : Agent<ArInvoicePacket, string, Include_ArInvoice>
{
    public required BillDefinitionApiCache Model { protected get; init; }

    public required Map_Id_To_Result<ContactPacket, string> ContactResults { protected get; init; }

    public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }

    public required Map_InvoiceId_To_MatterId InvoiceId_To_MatterIds { protected get; init; }

    public required Map_Id_To_ClientContactId MatterId_To_ClientId { protected get; init; }

    protected override async Task<string?> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? InjectedId = null;

        ApiClient? Client = ApiClients.BestOrAny(Input);

        if (Client is not null && Model.ObjectDefinition_TypeId.HasValue)
        {
            long TypeId = Model.ObjectDefinition_TypeId.Value;

            // An invoice linked to several matters uses only the first one listed.
            string? MatterId = InvoiceId_To_MatterIds.Key_To_Values[Input.Id].FirstOrDefault();
            // If no matter id is found, GetOrThrow raises the MissingMatter error instead of
            // sending an invoice without a matter.
            string MatterRegardingId = MatterResults.Id_To_Value.GetOrThrow(MatterId, MissingMatter);
            string? ClientId = MatterId_To_ClientId.Key_To_Values[MatterId].FirstOrDefault();
            string ClientRegardingId = ContactResults.Id_To_Value.GetOrThrow(ClientId, MissingContact);

            // Example: with no created date but a due date set, the due date becomes the issue
            // date; with neither, UnknownMin is used.
            DateTimeOffset IssuedAt = Input.Final.Created_At_Computed() ?? Input.Final.Due.At ?? DateTimeOffsets.UnknownMin;

            CommandBuilder CommandBuilder = new CommandBuilder()
            {
                { Model.Field_Client, ClientRegardingId },
                { Model.Field_Matter, MatterRegardingId },

                { Model.Field_Name, Input.Final.ReferenceCode },
                { Model.Field_Description, Input.Final.Description },
                { Model.Field_DisplayNumber, Input.Final.ReferenceCode },
                { Model.Field_Due_At, Input.Final.Due.At },
                { Model.Field_Issued_At, IssuedAt },
                { Model.Field_Expected_Balance, Input.Final.Outstanding.Override },
                { Model.Field_Expected_Total, Input.Final.Total.Override },
            }.WithMeta(Model, Input);

            InjectedId = await Client.ObjectInstances.UpsertAsync(TypeId, Input.Result!.Id, CommandBuilder).DefaultAwait();
        }
        return InjectedId;
    }
}
