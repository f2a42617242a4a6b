/*
 * Maps contact ids to invoice ids through MapCacheHelper, reading invoice-related-entity rows with
 * RelatedTo.Id as the key and ArInvoice.Id as the value.
 */
using Framework.Storage;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory;

public class Map_ContactId_To_InvoiceId : MapCache<string, string>
{
  protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
  {
    var helper = new MapCacheHelper<ArInvoiceRelatedEntityPacket, string, string, string, string>
    {
      DbContextFactory = DbContextFactory,

      GetRawKey = (x) => x.Final.RelatedTo.Id,
      GetRawValue = (x) => x.Final.ArInvoice.Id,

      QueryFilter = x => x
        .Where(x => x.Final.RelatedTo.Type == nameof(ContactPacket)),
    };

    // The filter keeps only rows whose RelatedTo.Type is "ContactPacket", so links to other
    // related types are left out.
    return helper.GetValuesAsync();
  }
}
