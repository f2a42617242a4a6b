/*
 * Holds a long-keyed conference meeting, referenced from a calendar entry, with a debugger display
 * that adds its type, join link and password.
 */
namespace CYNOVIA.Clio.Entities.Json
{
    public
    record ConferenceMeetingJson : JsonBase<long, ConferenceMeetingJson>
    {
        /// <summary>
        /// This is non-nullable, so an absent type reads as the enum's default.
        /// </summary>
        public ConferenceMeetingType Type { get; init; }
        public string? Join_Url             { get; init; }
        public string? Conference_Password  { get; init; }
        public string? Source_Id            { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.Add(Join_Url)
                .Postfix.Add(Conference_Password);
    }
}
