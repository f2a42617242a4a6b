/*
 * Dictionary of legacy invoice details keyed by Invoice_Id, CLIENT_KEY, slCompId and LegalEntity.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class InvoiceCache : LegacyDatabaseDictionary<LegacyDatabase,
      (long Invoice_Id, long CLIENT_KEY, string slCompId, string LegalEntity),d::InvoiceDetail>;
