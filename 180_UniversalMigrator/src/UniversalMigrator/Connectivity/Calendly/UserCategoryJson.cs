/*
 * Describes a Calendly user category as an immutable record deriving from JsonBase<long>, made of
 * init-only properties that are set once when the object is built. Counts and lists are nullable,
 * so a missing value stays null rather than zero or empty. Its only behaviour adds Name to the
 * debugger display that the base type builds.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly
{
    public record UserCategoryJson : JsonBase<long>
    {
        /// <summary>
        /// Nullable, so an unset count is null and can be told apart from a real count of zero.
        /// </summary>
        public long? active_group_memberships_count
        {
            get;
            init;
        }

        /// <summary>
        /// Typed as object, so its shape is not fixed here and callers must inspect it at run time.
        /// </summary>
        public object group_mapping_state
        {
            get;
            init;
        }

        public ImmutableArray<object>? Managed_Event_Type_Ids
        {
            get;
            init;
        }

        public long? Migrating_Group_Memberships_Count
        {
            get;
            init;
        }

        public string Name
        {
            get;
            init;
        }

        public long? pending_group_memberships_count
        {
            get;
            init;
        }

        public ImmutableArray<object>? User_Group_Admins
        {
            get;
            init;
        }

        public long? User_Group_Relationships_Count
        {
            get;
            init;
        }

        public string Uuid
        {
            get;
            init;
        }

        /// <summary>
        /// Takes the builder returned by the base type and appends Name to its Data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
