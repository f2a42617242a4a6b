/*
 * Flat-fee entry with exactly the fields and display of ExpenseEntryJson.
 */
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Connectivity.Tallerel;

public record FlatFeeEntryJson : ExpenseEntryJson
{
}
