/*
 * Declares a string-keyed dictionary of expense activity templates over the legacy database.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting;

internal class
    ExpenseActivityTemplateCache : LegacyDatabaseDictionary<
        LegacyDatabase
        , string
        , ExpenseActivityTemplate
    >
{
}
