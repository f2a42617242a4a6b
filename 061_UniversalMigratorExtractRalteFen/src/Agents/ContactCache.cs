/*
 * Declares a string-keyed dictionary of legacy contacts, which UserAgent reads by id through ById.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>;
