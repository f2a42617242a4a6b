/*
 * Reads links between two legacy entities and turns each row into an EntityParticipatingEntity
 * record that holds the parent and child entity types and ids. ListAsync passes the select command
 * and the private Parser to LegacyParser.ListAsync, which calls Parser once per row. Parser maps
 * both type columns through EntityTypes.Parse. ToString and PrintMembers print the members after
 * those of LegacyBase, and the debugger display shows the parent-to-child type mapping.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Threading;
using Microsoft.Data.SqlClient;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal static class EntityTypes
{

    /// <summary>
    /// Upper-cases the input with the invariant culture before matching, so the input's case does
    /// not matter, but a constant that contains lower-case letters could never match. Text that
    /// matches no constant gives EntityType.Unknown rather than an error. Input must not be null,
    /// because ToUpperInvariant is called on it.
    /// </summary>
    public static EntityType Parse(String Input) => Input.ToUpperInvariant() switch
    {
        Constants.matter          => EntityType.Matter,
        Constants.timeKeeper      => EntityType.TimeKeeper,
        Constants.vender          => EntityType.Vender,
        Constants.contact         => EntityType.Contact,
        _                         => EntityType.Unknown
    };

}

internal record EntityParticipatingEntity : LegacyBase
{

    public required EntityType ParentEntityType { get; init; }
    public required EntityType ChildEntityType { get; init; }
    public required String ParentId { get; init; }
    public required String ChildId { get; init; }
    public required DateTime Created_At { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds the parent and child types as one mapping to the Type part of the base display.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Type.AddMapping(ParentEntityType, ChildEntityType);
    }

    private static EntityParticipatingEntity Parser(DataReaderParserContext Context)
    {

        var Parent   = Context.TryParseString(Constants.participatingEntityParentColumn);
        var ParentId = Context.TyrParseId(Constants.participatingEntityParentIdColumn);
        var Child    = Context.TryParseString(Constants.participatingEntityChildColumn);
        var ChildId  = Context.TyrParseId(Constants.participatingEntityChildIdColumn);

        // Both sides go through the same mapping, so unrecognised parent or child text becomes
        // Unknown on that side only, while the other side still maps normally.
        var        ParentType    = EntityTypes.Parse(Parent);
        var        ChildType     = EntityTypes.Parse(Child);
        // Created_At is stored in a non-nullable DateTime property, so every record carries a
        // creation time value.
        var        Created       = Context.TryParseDateTime(Constants.participatingEntityCreated_AtColumn);
        return new()
        {
            Id               = Context.Id(Constants.participatingEntityIdColumn),
            ParentEntityType = ParentType,
            ParentId         = ParentId,
            ChildEntityType  = ChildType,
            ChildId          = ChildId,
            Created_At       = Created
        };
    }

    public static IAsyncEnumerable<EntityParticipatingEntity> ListAsync(String                  ConnectionString,
                                                                            DatabaseConnectionType  ConnectionType,
                                                                            CancellationToken       Token = default)
    {
        var CommandText = Constants.selectParticipatingEntityCommand;

        return LegacyParser.ListAsync<EntityParticipatingEntity>(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    /// <inheritdoc />
    public override String ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(EntityParticipatingEntity));
        Builder.Append(Constants.space);

        // PrintMembers always returns true here, so the text always ends with a space and '}'.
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
        // The separator is added only after members printed by the base, which keeps the list free
        // of a leading comma.
        if (base.PrintMembers(builder))
        {
        builder.Append(Constants.commaSpace);
        }

        builder.Append($$"""{{nameof(ParentEntityType)}} = """);
        builder.Append(ParentEntityType.ToString());
        builder.Append($$""", {{nameof(ChildEntityType)}} = """);
        builder.Append(ChildEntityType.ToString());
        builder.Append($$""", {{nameof(ParentId)}} = """);
        builder.Append(ParentId);
        builder.Append($$""", {{nameof(ChildId)}} = """);
        builder.Append(ChildId);
        builder.Append($$""", {{nameof(Created_At)}} = """);
        builder.Append(Created_At.ToString());

        return true;
    }

}
