namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System;
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;
    using Framework;
    
    /// <remarks>Represents a fragment of a Document File's dataset for use with JSON</remarks>
    [DebuggerStepThrough]
    [DebuggerDisplay($"{nameof(DocumentFileJsonAttributes)} ({nameof(Name)},{nameof(Url)})")]
    public record DocumentFileJsonAttributes : JsonAttributes
    {
        /// <summary><para>(Required)</para><para>The name of the file</para></summary>
        public string Name { get; init; }

        /// <summary><para>(Required)</para><para>The type of file.</para></summary>
        public string Mime_Type { get; init; }

        /// <summary><para>(Required)</para><para>A link to where the file is downloadable</para></summary>
        public string Url { get; init; }

        /// <summary>The size of the file (in <c>Byte</c>s)</summary>
        public long Size { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name)
                .Postfix.Add(Url);
    }
}
