/*
 * Reads a custom object's schema for a table name given per instance, using the schema's Name as
 * parent type, or empty when null, and each record's raw Id as parent id.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.SalesForceBase.Agents;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class CustomObjectSchemaReader : SchemaReader<JsonBase>
{
    public CustomObjectSchemaReader(string TableName) { this.TableName = TableName; }

    public string TableName { get; }

    protected override string GetParentType(SchemaJson Input) { return Input.Name ?? string.Empty; }
    protected override string GetParentId(JsonBase Input) { return Input.Id; }
}
