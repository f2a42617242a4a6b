/*
 * Describes one piece of downloadable content by its location and hash, both empty by default.
 */
using System;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace UpdateFramework.Data
{
    [DebuggerDisplay("{ToString(),nq}")]
    public record ContentJson : DisplayRecord
    {
        public ContentJson()
        {
            Uri = "";
            Hash = "";
        }

        public string Uri { get; init; }

        public string Hash { get; init; }

        /// <summary>
        /// Adds Uri to the data part and Hash as a postfix expression after whatever the base
        /// builder writes.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Uri).Postfix.AddExpression(Hash);
    }
}
