/*
 * A LegacyDatabaseDictionary of PaymentType records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class PaymentTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, PaymentType>
{
}
