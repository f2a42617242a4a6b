/*
 * An immutable record linking a parent table id to a child table id, with an ordering number and a
 * singleton flag, each defaulting to empty, zero or false.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap
{
    public record MatterDetailRelationJson
        : DisplayRecord
    {
        public String ParentTableId { get; init; } = String.Empty;
        public String ChildTableId { get; init; } = String.Empty;
        public Int64 Order { get; init; } = 0L;
        public Boolean Singleton { get; init; } = false;

        public override DisplayBuilder GetDebuggerDisplayBuilder(
            DisplayBuilder Builder)
        {
            // Each chained section property returns the builder for the next call: the
            // parent-to-child mapping goes to data, the order to the postfix and the singleton
            // flag to the status.
            return base.GetDebuggerDisplayBuilder(Builder).Data
                .AddMapping(this.ParentTableId, this.ChildTableId)
                .Postfix.Add(this.Order)
                .Status.AddExpression(this.Singleton);
        }
    }
}
