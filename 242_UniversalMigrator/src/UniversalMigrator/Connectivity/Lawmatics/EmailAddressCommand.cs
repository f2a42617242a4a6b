/*
 * Builds the request content for an email address command. GetNextContent extends the base Command
 * content by chaining AddCustom for Label, Info, Informationable_Type and Informationable_Id in
 * that order. Each value is keyed by its property name through nameof.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System;
    using System.Dynamic;
    using System.Diagnostics;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;
    using Framework;

    /// <summary>Represents a JSON Email Address Command</summary>
    [DebuggerStepThrough]
    public record EmailAddressCommand : Command
    {
        /// <summary>
        /// Optional, unlike the required string Label on EmailAddressJsonAttributes.
        /// </summary>
        public Optional<String> Label { get; init; }

        /// <inheritdoc cref="EmailAddressJsonAttributes.Info"/>
        public Optional<String> Info { get; init; }

        /// <summary>
        /// Typed as JsonType rather than a string, unlike the id beside it.
        /// </summary>
        public Optional<JsonType> Informationable_Type { get; init; }

        /// <summary>
        /// Added last in GetNextContent, after Informationable_Type.
        /// </summary>
        public Optional<String> Informationable_Id { get; init; }

        /// <inheritdoc/>
        protected override ExpandoObject GetNextContent()
            => base.GetNextContent()
                .AddCustom(Label, nameof(Label)) 
                .AddCustom(Info, nameof(Info)) 
                .AddCustom(Informationable_Type, nameof(Informationable_Type)) 
                .AddCustom(Informationable_Id, nameof(Informationable_Id)); 
    }

}
