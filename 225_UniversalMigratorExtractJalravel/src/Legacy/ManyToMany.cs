/*
 * Reads legacy many-to-many links and pairs a parent (link id and attribute) with a child (class
 * model and id) for each row. ListAsync creates one string set and gives it to Parser through a
 * local function. As LegacyParser reads rows, Parser stores each key string in that set and takes
 * back the stored copy, so equal strings from different rows become one shared instance.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal record ManyToMany : LegacyRecord
{
    public required ManyToManyParent Parent { get; init; }
    public required ManyToManyChild Child { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var map = base.GetDebuggerDisplayBuilder(Builder)
            .Data;

        var parent = $"[{Parent.LinkId}] '{Parent.AttributeId}'";
        var child = $"{Child.SqlClassModel}] '{Child.Id}'";

        return map
            .AddMapping(parent, child);
    }

    /// <summary>
    /// Parser depends on the Deduplicator that ListAsync gives it; every row read from one sequence
    /// uses the same set.
    /// </summary>
    private static ManyToMany Parser(DataReaderParserContext Context, HashSet<string> Deduplicator)
    {
        // Both parentAttributeId and parentKey are the uppercased Attribute column, so "Colour"
        // yields "COLOUR" for both, while parentAttributeName keeps "Colour".
        var parentAttributeId = Context.TryParseString("Attribute").ToUpperInvariant();
        var parentAttributeName = Context.TryParseString("Attribute");
        var parentKey = parentAttributeName.ToUpperInvariant();
        var childKey = Context.TryParseString("SqlClassModel").ToUpperInvariant();
        childKey = SqlClassModels.Parse(childKey);

        // HashSet.Add does nothing if an equal string is already stored, and TryGetValue then
        // returns that stored instance; with the default case-sensitive comparer, a second row's
        // "COLOUR" is swapped for the first row's string object.
        Deduplicator.Add(parentAttributeId);
        Deduplicator.Add(parentAttributeName);
        Deduplicator.Add(parentKey);
        Deduplicator.Add(childKey);

        parentAttributeId = Deduplicator.TryGetValue(parentAttributeId) ?? parentAttributeId;
        parentAttributeName = Deduplicator.TryGetValue(parentAttributeName) ?? parentAttributeName;
        parentKey = Deduplicator.TryGetValue(parentKey) ?? parentKey;
        childKey = Deduplicator.TryGetValue(childKey) ?? childKey;

        return new ManyToMany
        {
            Parent = new ManyToManyParent
            {
                LinkId = Context.LinkId(),
                AttributeId = parentKey,
                AttributeName = parentAttributeName
            },
            Child = new ManyToManyChild
            {
                SqlClassModel = childKey,
                Id = Context.TryParseLong("LinkId")
            }
        };
    }

    public static IAsyncEnumerable<ManyToMany> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        const string query = SqlQueries.Extended.ManyToMany.Classic.ReadXml;
        // The set is created once for each ListAsync call and captured by P, so sharing spans that
        // one sequence.
        HashSet<string> Deduplicator = [];
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, P, query, Token);

        ManyToMany P(DataReaderParserContext X) => Parser(X, Deduplicator);
    }
}
