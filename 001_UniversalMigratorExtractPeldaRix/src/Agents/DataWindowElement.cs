/*
 * Immutable record describing one element of a data window: text identifiers and links, a
 * visibility value, a bounding rectangle in integer coordinates, a database column, and two
 * string-to-string maps. Its debugger display lists Id, Name, Type, Subject and TagValues after
 * the base record's entries.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using RecursiveDescent.Parsers;
using RecursiveDescent.Parsers.DataWindow;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Extractors;
using UniversalMigrator.Extract.PeldaRix.Visitors;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    internal record class DataWindowElement : DisplayRecord
    {
        public required string Id { get; init; }
        public required string Type { get; init; }
        public required string Name { get; init; }
        public required string Subject { get; init; }
        public required string PicklistId { get; init; }
        public required string Visible { get; init; }
        /// <summary>
        /// X1, X2, Y1 and Y2 are the rectangle edges that DataWindowElementHelpers.GetDistance
        /// compares, with edges counted as touching when equal.
        /// </summary>
        public required long X1 { get; init; }
        public required long X2 { get; init; }
        public required long Y1 { get; init; }
        public required long Y2 { get; init; }
        public required string DatabaseColumn { get; init; }
        public required string LabelControlId { get; init; }
        /// <summary>
        /// Both maps are immutable, so a changed copy needs a with-expression.
        /// </summary>
        public required ImmutableDictionary<string, string> Values { get; init; }
        public required ImmutableDictionary<string, string> TagValues { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(Id).Id.Add(Name).Type.Add(Type).Data.Add(Subject)
                .Postfix.Add(TagValues);
    }
}
