/*
 * Maps each field's FieldId to the table that holds it: every table in the shared
 * TablePackageCache is walked, and one (field, table) pair is yielded per field, which GetId and
 * GetValue split into key and value.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class Map_FieldIds_To_Tables : AsyncLookup<string, Table, (Field Field, Table Table)>
{
    public required TablePackageCache Cache { protected get; init; }

    protected override string GetId((Field Field, Table Table) Input)
    {
        return Input.Field.FieldId;
    }

    protected override Table GetValue((Field Field, Table Table) Input)
    {
        return Input.Table;
    }

    protected override async IAsyncEnumerable<(Field Field, Table Table)> GetValuesAsync()
    {
        foreach (Table table in Cache.Values)
        {
            foreach (Field field in AgentHelpers.GetFields(table))
            {
                yield return (field, table);
            }
        }
    }
}
