/*
 * Describes one import field mapping from a source name to a target name, with an optional field
 * type, default value and format. In the debugger it shows as the type, a mapping arrow and the
 * two extra settings.
 */
using System;
using System.Collections.Generic;
using System.Data.Json;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE0079
#pragma warning disable IDE0010
#pragma warning disable CA1716
#pragma warning disable CA1710

namespace CYNOVIA.Clio.Entities.Json
{
    public partial record ImportMappingJson : IdReferenceJson<Int64>
    {
        public ImportMappingFieldType? Field_Type { get; init; }
        public string To { get; init; }
        public string From { get; init; }
        public string Default_Value { get; init; }
        public string Format { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // From and To share one Data entry, and a null side interpolates as an empty string,
            // so From "Name" with To null reads "Name -> ". Default_Value and Format go to Postfix
            // together as one two-item sequence.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add((object)Field_Type)
                .Data.Add($"{From} -> {To}")
                .Postfix.Add((IEnumerable<string>)new[] { Default_Value, Format });
        }
    }
}
