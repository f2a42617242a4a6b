/*
 * Maps matter ids to invoice ids from invoice-related-entity rows, with RelatedTo.Id as the key
 * and ArInvoice.Id as the value.
 */
using Framework.Storage;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory;

public class Map_MatterId_To_InvoiceId : MapCache<string, string>
{
  protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
  {
    var helper = new MapCacheHelper<ArInvoiceRelatedEntityPacket, string, string, string, string>
    {
      DbContextFactory = DbContextFactory,

      GetRawKey = (x) => x.Final.RelatedTo.Id,
      GetRawValue = (x) => x.Final.ArInvoice.Id,

      QueryFilter = x => x
        .Where(x => x.Final.RelatedTo.Type == nameof(MatterPacket)),
    };

    // Only rows whose RelatedTo.Type is "MatterPacket" pass the filter, so contact links in the
    // same rows are excluded.
    return helper.GetValuesAsync();
  }
}
