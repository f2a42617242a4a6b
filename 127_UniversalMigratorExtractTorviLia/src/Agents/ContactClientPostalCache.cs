/*
 * Dictionary of legacy client postal contacts, keyed by client name, first address line, postcode,
 * territory key and email together.
 */
using System.Collections.Concurrent;
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactClientPostalCache : LegacyDatabaseDictionary<LegacyDatabase,
      (string CLIENT_NAME
    , string ADDRESS_1
    , string Postcode
    , long Territory_Key
    , string Email
    ),d::ContactClientPostal>;
