/*
 * Turns DataWindow source text into DataWindowElement records. The string overload runs
 * DataWindowParser and converts each parsed method with the DataWindowMethod overload, keeping
 * their order. That overload reads position and size as whole numbers and splits the tag argument
 * into a name/value map. It then fills the element from arguments and tag entries, using empty
 * strings where keys are absent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

using RecursiveDescent.Parsers.DataWindow;

using Tables = UniversalMigrator.Storage.Tables;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal static class DataWindowElementParser
{
    public static List<DataWindowElement> Parse(String Input)
    {
        List<DataWindowElement> Results = [];

        foreach (DataWindowMethod Method in DataWindowParser.TryParse(Input.AsSpan()).EmptyIfNull())
        {
            DataWindowElement Element = Parse(Method);

            Results.Add(Element);
        }

        return Results;
    }

    public static DataWindowElement Parse(DataWindowMethod Input)
    {
        // Missing or non-numeric coordinates and sizes become 0, so an element with no @x and no
        // @width gets X1 = X2 = 0.
        var X = (Input.Arguments.TryGetValue("@x") ?? null).Parse().AsLong().TryGetValue() ?? 0;
        var Y = (Input.Arguments.TryGetValue("@y") ?? null).Parse().AsLong().TryGetValue() ?? 0;
        var Width = (Input.Arguments.TryGetValue("@width") ?? null).Parse().AsLong().TryGetValue() ?? 0;
        var Height = (Input.Arguments.TryGetValue("@height") ?? null).Parse().AsLong().TryGetValue() ?? 0;

        // Tag text such as "a=1;b=x=y;c" gives {a: "1", b: "x=y"}. Each pair splits on its first
        // '=', entries without one are dropped, and keys compare case-insensitively, so a repeated
        // key in any casing makes ToImmutableDictionary throw.
        var TagValues = (Input.Arguments.TryGetValue("@tag") ?? String.Empty)
                        .Split(";")
                        .Select(x => new { Name = x, Parts = x.Split("=", 2) })
                        .Where(x => x.Parts.Length >= 2)
                        .Select(x => new { x, Name = x.Parts.First() })
                        .Select(x => new { x, Value = x.x.Parts.Last() })
                        .Select(x => new { x.x.Name, x.Value })
                        .ToImmutableDictionary(x => x.Name,
                                               x => x.Value,
                                               StringComparer.InvariantCultureIgnoreCase);

        // Bounds are stored as edges, not sizes: @x=10 with @width=50 gives X1=10 and X2=60.
        DataWindowElement Result = new()
        {
            Type = Input.Name,

            Id = Input.Arguments.TryGetValue("@id") ?? String.Empty,
            Name = Input.Arguments.TryGetValue("@name") ?? String.Empty,
            Subject = Input.Arguments.TryGetValue("@subject") ?? String.Empty,
            Visible = Input.Arguments.TryGetValue("@visible") ?? String.Empty,

            PicklistId = TagValues.TryGetValue(Tables.DataWindowElements.PicklistIdMemberName) ?? String.Empty,
            DatabaseColumn = TagValues.TryGetValue(Tables.DataWindowElements.DatabaseColumnMemberName) ?? String.Empty,
            LabelControlId = TagValues.TryGetValue("rbMemberSubjectControl") ?? String.Empty,

            Values = Input.Arguments,
            TagValues = TagValues,

            X1 = X,
            X2 = X + Width,

            Y1 = Y,
            Y2 = Y + Height
        };

        return Result;
    }
}
