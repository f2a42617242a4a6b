/*
 * Reads custom field value rows from the legacy database and turns each row into a
 * CustomFieldValue record. ListAsync passes the select command and the private Parser to
 * LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext for each row. Parser
 * reads each column by its constant name. ToString and PrintMembers print the record's members
 * after those of LegacyBase, and GetDebuggerDisplayBuilder adds the value and definition id to the
 * base debugger display.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using Microsoft.Data.SqlClient;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable
namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record CustomFieldValue : LegacyBase
{

    public required Int64 DefinitionId { get; init; }
    public required CustomFieldParentType CustomFieldParentType { get; init; }
    public required String ParentId { get; init; }
    public required Int64 DisplayOrder { get; init; }
    public required String Value { get; init; }
    public required Boolean IsActive { get; init; }
    public required Int64? Created_ByUserid { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the base display rather than replacing it: Value goes into the Data part, and
        // DefinitionId goes into the Postfix part under the label Constants.customValue.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value)
            .Postfix.AddExpression(DefinitionId, Constants.customValue);
    }

    /// <summary>
    /// Builds one record from the current row. Every property is required, so the object
    /// initializer must set each one; a new required property needs its column read added here as
    /// well.
    /// </summary>
    private static CustomFieldValue Parser(DataReaderParserContext Context)
    {
        var Type = CustomValueParentTypes.Parse(Context.TryParseString(Constants.customValueParentTypeColumn));
        return new()
        {
            Id          = Context.Id(Constants.customValueIdColumn),
            DefinitionId = Context.TryParseLong(Constants.customFieldIdColumn),
            CustomFieldParentType = Type,
            ParentId    = Context.TyrParseId(Constants.customValueParentIdColumn),
            DisplayOrder = Context.TryParseLong(Constants.customValueOrderColumn),
            Value       = Context.TryParseString(Constants.customValueColumn),
            IsActive    = Context.IsActive(Constants.is_ActiveColumn),
            Created_ByUserid = Context.TryParseLong(Constants.customFieldValueUserIdColumn).DefaultIsNull(0),
            Created_At  = Context.ESIParseDateTime(Constants.customValueFieldValueCreated_AtColumn),
            Updated_At  = Context.ESIParseDateTime(Constants.customValueFieldValueUpdated_AtColumn)
        };
    }

    /// <summary>
    /// Builds no query of its own: it passes the connection details, Parser, the custom value
    /// select command and Token to LegacyParser.ListAsync and returns that stream unchanged.
    /// </summary>
    public static IAsyncEnumerable<CustomFieldValue> ListAsync(String                  ConnectionString,
                                                                DatabaseConnectionType  ConnectionType,
                                                                CancellationToken       Token = default)
    {
        var CommandText = Constants.selectCustomValueCommand;

        return LegacyParser.ListAsync<CustomFieldValue>(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    /// <inheritdoc />
    public override String ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(CustomFieldValue));
        Builder.Append(Constants.space);

        // PrintMembers here always returns true, so the space before the closing brace is always
        // added. The text runs: type name, Constants.space, the members, a space, then '}'.
        if (PrintMembers(Builder))
        {
        Builder.Append(' ');
        }

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma separator goes in only when the base printed members, so the list never starts
        // with a stray separator.
        if (base.PrintMembers(builder))
        {
        builder.Append(Constants.commaSpace);
        }

        builder.Append($$"""{{nameof(DefinitionId)}} = """);
        builder.Append(DefinitionId.ToString());
        builder.Append($$""", {{nameof(this.CustomFieldParentType)}} = """);
        builder.Append(this.CustomFieldParentType.ToString());
        builder.Append($$""", {{nameof(ParentId)}} = """);
        builder.Append(ParentId);
        builder.Append($$""", {{nameof(DisplayOrder)}} = """);
        builder.Append(DisplayOrder.ToString());
        builder.Append($$""", {{nameof(Value)}} = """);
        builder.Append(Value);
        builder.Append($$""", {{nameof(IsActive)}} = """);
        builder.Append(IsActive.ToString());
        builder.Append($$""", {{nameof(Created_ByUserid)}} = """);
        // Nullable values print through Nullable ToString, so a null Created_ByUserid, Created_At
        // or Updated_At prints as nothing after its '= ', for example 'Created_ByUserid = ,
        // Created_At = '.
        builder.Append(Created_ByUserid.ToString());
        builder.Append($$""", {{nameof(Created_At)}} = """);
        builder.Append(Created_At.ToString());
        builder.Append($$""", {{nameof(Updated_At)}} = """);
        builder.Append(Updated_At.ToString());

        return true;
    }

}
