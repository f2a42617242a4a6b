/*
 * Reads an account schema for extraction. Each account is filed under the contact packet table and
 * keyed by its Id after Coalesce. One field, whose name comes from a string resource, is handled
 * apart: it skips the base allow rules and is filed under the gender custom field definition.
 * Every other field, and all string values, follow the base SchemaReader.
 */
using System.Collections.Immutable;
using System.Reflection;
using System.StringResources;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.SalesForceBase.Agents;
using UniversalMigrator.Common.SalesForceBase.Caching;

namespace UniversalMigrator.Extract.Seltalio.Agents;

public class AccountSchemaReader : SchemaReader<AccountJson>
{
    protected override string GetParentType(SchemaJson Input)
    {
        return MigrationDbContextTables.ContactPacket;
    }

    protected override string GetParentId(AccountJson Input)
    {
        return Input.Id.Coalesce();
    }

    protected override bool IsFieldAllowed(ImmutableDictionary<string, PropertyInfo> MappedProperties, FieldJson Field)
    {
        var ret        = true;
        var FieldName  = Field.Name.AsText();

        // The match is an exact, case-sensitive string comparison, and for this field
        // MappedProperties is not consulted.
        if (FieldName.Equals(strings.Get()))
        {
            ret = true;
        }
        else
        {
            ret = base.IsFieldAllowed(MappedProperties, Field);
        }

        return ret;
    }

    protected override string GetFieldSubject(TableNameResolverBase TableNames, SchemaJson Schema, FieldJson Field, string FieldType)
    {
        var ret        = string.Empty;
        var FieldName  = Field.Name.AsText();

        // This uses the same name test as IsFieldAllowed; for that field, TableNames, Schema and
        // FieldType play no part.
        if (FieldName.Equals(strings.Get()))
        {
            ret = CustomFieldDefinitionPacketNames.Gender;
        }
        else
        {
            ret = base.GetFieldSubject(TableNames, Schema, Field, FieldType);
        }

        return ret;
    }

    protected override IEnumerable<(string Type, string Value)> GetStringValues(TableApiCacheBase Tables, TableNameResolverBase TableNames, AccountJson Input, SchemaJson Schema, FieldJson Field)
    {
        var FieldName = Field.Name.AsText();

        // Each base value is yielded unchanged and in order, as the caller enumerates.
        foreach (var value in base.GetStringValues(Tables, TableNames, Input, Schema, Field))
        {
            yield return value;
        }
    }
}
