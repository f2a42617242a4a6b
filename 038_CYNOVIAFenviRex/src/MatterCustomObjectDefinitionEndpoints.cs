/*
 * Holds the JSON records and requests for custom object definitions and instances, plus an
 * endpoint for instance records. Each record extends JsonBase with a long id and a foreign-key
 * record, and its bool flags are read through BoolJsonConverter_TF. Both request types build their
 * next content as a fresh, empty dynamic object.
 */
using System;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public record MatterCustomObjectDefinitionJson
        : JsonBase<long, MatterCustomObjectDefinitionForeignKeysJson>
    {
        public string Label { get; init; }

        public string Description { get; init; }

        public string Name { get; init; }

        /// <summary>
        /// Nullable, so an absent order stays null instead of becoming zero.
        /// </summary>
        public long? Order { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool AlwaysShowDescriptions { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool MultipleRecords { get; init; }

        /// <summary>
        /// Appends Label after whatever the base debugger display already holds, so a definition
        /// shows its label when debugging.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label);
    }

    public class MatterCustomObjectDefinitionRequest
        : RequestBase
    {
        /// <summary>
        /// Returns a new ExpandoObject on every call, so each request body starts empty and no
        /// content is shared between requests.
        /// </summary>
        protected override object GetNextContent()
            => new System.Dynamic.ExpandoObject();
    }


    public record MatterCustomObjectInstanceJson
        : JsonBase<long, MatterCustomObjectInstanceForeignKeysJson>
    {
        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool CanDelete { get; init; }

        [JsonConverter(typeof(BoolJsonConverter_TF))]
        public bool CanWrite { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder);
    }

    public record MatterCustomObjectInstanceForeignKeysJson
        : ForeignKeysJson
    {
        /// <summary>
        /// Both keys are nullable, so a missing link stays null and is not read as id zero.
        /// </summary>
        public long? Action { get; init; }

        public long? DataCollection { get; init; }
    }

    public class MatterCustomObjectInstanceRequest
        : RequestBase
    {
        protected override object GetNextContent()
            => new System.Dynamic.ExpandoObject();
    }


    public class MatterCustomObjectInstanceEndpoint
        : Endpoint<MatterCustomObjectInstanceRequest, long, MatterCustomObjectInstanceJson>
    {
        public override string Fragment
            => "rest/datacollectionrecords";

        public MatterCustomObjectInstanceEndpoint()
        {
        }
    }
}
