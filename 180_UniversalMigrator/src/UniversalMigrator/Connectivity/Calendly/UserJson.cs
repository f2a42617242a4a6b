/*
 * Holds one Calendly user as an immutable record deriving from JsonBase<long>. Its flat fields are
 * init-only strings, flags and an optional rule id. Nested membership, profile and
 * group-relationship data are kept in separate types. Values are only stored: nothing here parses,
 * checks or converts them.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly
{
    public record UserJson : JsonBase<long>
    {
        public string Uuid
        {
            get;
            init;
        }

        public string Authentication_Name
        {
            get;
            init;
        }

        public string Authentication_Title
        {
            get;
            init;
        }

        public string Availability_Form_View
        {
            get;
            init;
        }

        public string Avatar_Letter
        {
            get;
            init;
        }

        public string Avatar_Url
        {
            get;
            init;
        }

        public string Booking_Url
        {
            get;
            init;
        }

        public string Change_Login_Url
        {
            get;
            init;
        }

        public string Company_Role
        {
            get;
            init;
        }

        public string Country_Code
        {
            get;
            init;
        }

        public string Date_Notation
        {
            get;
            init;
        }

        public string Email
        {
            get;
            init;
        }

        /// <summary>
        /// The flags are plain bool, not bool?, so a flag that is never set reads as false, the
        /// same as an explicit false.
        /// </summary>
        public bool External_Auth
        {
            get;
            init;
        }

        public bool Google_Conferencing_Configured
        {
            get;
            init;
        }

        public bool Has_Active_Notifiable_Calendar
        {
            get;
            init;
        }

        public bool Is_Branded
        {
            get;
            init;
        }

        public bool Is_Gotomeeting_configured
        {
            get;
            init;
        }

        public bool Is_Microsoft_teams_configured
        {
            get;
            init;
        }

        public bool Is_Outlook_calendar_configured
        {
            get;
            init;
        }

        public bool Is_Prelude_user
        {
            get;
            init;
        }

        public bool Is_Pretending
        {
            get;
            init;
        }

        public bool Is_Super_admin
        {
            get;
            init;
        }

        public bool Is_User_group_admin
        {
            get;
            init;
        }

        public bool Is_Webex_configured
        {
            get;
            init;
        }

        public bool Is_Zoom_configured
        {
            get;
            init;
        }

        /// <summary>
        /// Locale, Timezone and the notation fields stay raw strings, so any parsing into culture
        /// or time-zone objects is left to callers.
        /// </summary>
        public string Locale
        {
            get;
            init;
        }

        public string Logo_url
        {
            get;
            init;
        }

        public string Name
        {
            get;
            init;
        }

        /// <summary>
        /// Reference-typed and init-only, so it is null unless set at construction; callers should
        /// check it before reading its members.
        /// </summary>
        public UserJsonOrganizationMembership organization_membership
        {
            get;
            init;
        }

        /// <summary>
        /// Nullable, so a user with no primary availability rule has null here rather than 0.
        /// </summary>
        public long? Primary_Availability_Rule_Id
        {
            get;
            init;
        }

        public UserJsonProfile Profile
        {
            get;
            init;
        }

        public string Time_Notation
        {
            get;
            init;
        }

        public string Timezone
        {
            get;
            init;
        }

        public UserJsonMember User_Group_Membership
        {
            get;
            init;
        }

        /// <summary>
        /// Keyed by string; the map is null, not empty, when never set, so callers must check for
        /// null before looking up keys or looping over it.
        /// </summary>
        public ImmutableDictionary<string, UserGroupRelationship> User_Group_Relationships
        {
            get;
            init;
        }
    }
}
