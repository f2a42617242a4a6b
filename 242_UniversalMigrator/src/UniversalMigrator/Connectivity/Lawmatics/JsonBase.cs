/*
 * Records for a JSON resource built on JsonRecord<string>, adding a Type and, in the generic form,
 * typed Attributes and Relationships. Each level extends the debugger display produced by its
 * base.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics {
    public record JsonBase : JsonRecord<string> {

        public JsonType Type { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);

    }

    public record JsonBase<TAttributes, TRelationships> : JsonBase
        where TAttributes : JsonAttributes
        where TRelationships : JsonLinks {

        public TAttributes Attributes { get; init; }
        public TRelationships Relationships { get; init; }

        /// <summary>
        /// Only Attributes feeds the display; Relationships is not shown.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).TryInherit(Attributes);

    }

}
