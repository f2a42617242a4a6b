/*
 * Handles invoice packets that have not yet been injected. For each one, it finds the matter
 * linked to the invoice through InvoiceId_To_MatterIds and looks up that matter's injected result
 * in MatterResults. It returns null without any work when no default client exists or the invoice
 * already has a result id. Otherwise, after those lookups, it throws InvalidOperationException, so
 * no invoice request is sent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using CYNOVIA.FenviRex;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

internal class InvoiceAgent : Agent<ArInvoicePacket, long, TimeActivityJson, Include_ArInvoice>
{
  public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
  public required Map_InvoiceId_To_MatterId InvoiceId_To_MatterIds { protected get; init; }
  public required UserApiCache Users { protected get; init; }
  public required RateApiCache Rates { protected get; init; }

  protected override async Task<TimeActivityJson?> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context)
  {
    // A non-blank Result.Id means this invoice was handled already, so it falls through to return
    // null.
    if (ApiClients.DefaultClient != null
        && Input.Result.Id.IsBlank())
    {
      var MatterIds = InvoiceId_To_MatterIds.Key_To_Values[Input.Id];
      // Only the first linked matter is used; an empty list yields the default value, which the
      // blank check below rejects.
      var MatterId = MatterIds.FirstOrDefault();

      if (MatterId.IsBlank())
      {
        // The missing-join error is keyed by the invoice's own id, because no matter id could be
        // found.
        throw FrameExceptions.MissingJoin<ArInvoiceRelatedEntityPacket>.WithId(Input.Id);
      }

      // The matter must already have an injected result; GetOrThrow raises MissingMatter when
      // MatterId is absent from Id_To_Value.
      var MatterResult = MatterResults.Id_To_Value.GetOrThrow(MatterId, FrameExceptions.MissingMatter);

      var Request = default(long?);

      throw new InvalidOperationException("Invoice injection is not supported.");
    }

    return null;
  }
}
