/*
 * Reverses the contact-to-invoice map: ArInvoice.Id is the key and RelatedTo.Id is the value, over
 * the same rows whose RelatedTo.Type is "ContactPacket".
 */
using Framework.Storage;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace UniversalMigrator.Storage.InMemory;

public class Map_InvoiceId_To_ContactId : MapCache<string, string>
{
  protected override IAsyncEnumerable<MapCacheEntry<string, string>> GetValuesAsync()
  {
    var helper = new MapCacheHelper<ArInvoiceRelatedEntityPacket, string, string, string, string>
    {
      DbContextFactory = DbContextFactory,

      GetRawKey = (x) => x.Final.ArInvoice.Id,
      GetRawValue = (x) => x.Final.RelatedTo.Id,

      QueryFilter = x => x
        .Where(x => x.Final.RelatedTo.Type == nameof(ContactPacket)),
    };

    // MapCacheHelper reads the rows and produces the entries, using the context factory that this
    // class gets from MapCache.
    return helper.GetValuesAsync();
  }
}
