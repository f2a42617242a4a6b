/*
 * Loads matter origination records from the legacy database into an array cache with no key type.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterOriginationCache : LegacyDatabaseArray<LegacyDatabase, MatterOrigination>;
