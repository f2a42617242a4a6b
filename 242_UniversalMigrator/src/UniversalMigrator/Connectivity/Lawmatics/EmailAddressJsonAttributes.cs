namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;
    using Framework;

    /// <remarks>Represents a fragment of an Email Address's dataset for use with JSON</remarks>
    [DebuggerStepThrough]
    [DebuggerDisplay($"{nameof(EmailAddressJsonAttributes)} ({nameof(Info)},{nameof(Label)})")]
    public record EmailAddressJsonAttributes : JsonAttributes
    {
        /// <summary><para>(Required)</para><para>A label to differentiate this address from others. Example: "personal"</para></summary>
        public string Label { get; init; }

        /// <summary><para>(Required)</para><para>The actual value of the email address</para></summary>
        public string Info { get; init; }

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Info)
                .Postfix.Add(Label);
    }
}
