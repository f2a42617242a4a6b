/*
 * Record for one stored custom field value, kept as a single string.
 */
namespace CYNOVIA.FenviRex
{
    public record MatterCustomFieldInstanceJson : JsonBase<string, MatterCustomFieldInstanceForeignKeysJson>
    {
        public string StringValue { get; init; }

        /// <summary>
        /// Debugger display adds StringValue after whatever the base builder puts in Data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(StringValue);
    }
}
