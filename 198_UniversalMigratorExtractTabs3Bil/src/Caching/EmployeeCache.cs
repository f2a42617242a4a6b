/*
 * Loads legacy employees and adds an asynchronous lookup on the nullable Empl number, which
 * ConvertItem queries with the row's timekeeper.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class EmployeeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Employee>
    {
    }

    internal class EmployeeCache_ByEmpl : AsyncLookup<long?, Employee, Employee>.FromQuery<EmployeeCache>
    {
        protected override long? GetId(Employee Input)
        {
            return Input.Empl;
        }
    }
}
