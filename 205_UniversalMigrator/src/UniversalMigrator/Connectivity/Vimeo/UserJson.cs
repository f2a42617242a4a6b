/*
 * Holds a Vimeo user's fields as read from JSON, and its debugger view adds the user's Name to the
 * base display.
 */
using System;

namespace UniversalMigrator.Connectivity.Vimeo
{
    public record UserJson : JsonBase<Int64>
    {
        public String Uri { get; init; }
        public String Name { get; init; }
        public String Link { get; init; }
        public String Email { get; init; }
        public String Resource_Key { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
        }
    }
}
