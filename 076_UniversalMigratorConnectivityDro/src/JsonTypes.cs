using System;
using System.Text.Json;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.DropBox
{
    internal record TeamMemberJsonResponse : JsonRecord
    {
        //
        // Summary:
        //     Gets the information (`Profile`) of the created member.
        public TeamMemberJson Profile { get; init; }

        /// <summary>
        /// Builds on the base display and lets the nested Profile contribute its own details
        /// through TryInherit, so the response shows the member's email and status rather than only
        /// its own type.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).TryInherit(Profile);
    }

    public record TeamMemberJson : UserJsonBase
    {

        //
        // Summary:
        //     Gets the ID of the member in the team management API.
        public string Team_Member_Id { get; init; }

        //
        // Summary:
        //     Gets the ID of the member folder of the member.
        public string Member_Folder_Id { get; init; }

        //
        // Summary:
        //     Gets the ID of the root folder of the member.
        public string Root_Folder_Id { get; init; }

        //
        // Summary:
        //     Gets the user's status with respect to their team invitation.
        public TagJsonRecord<string> Status { get; init; }

        //
        // Summary:
        //     Gets the user's membership type.
        public TagJsonRecord<string> Membership_Type { get; init; }

        //
        // Summary:
        //     Gets the date the user joined.
        public DateTimeOffset? Joined_On { get; init; }

        //
        // Summary:
        //     Gets the user's groups.
        public ImmutableArray<string>? Groups { get; init; }

        //
        // Summary:
        //     Gets the user's secondary emails.
        public ImmutableArray<string>? Secondary_Emails { get; init; }
    }

    /// <summary>
    /// Adds no members; a separate type lets the admin profile be told apart from an ordinary
    /// member while it keeps the same JSON shape and debugger display.
    /// </summary>
    public record CurrentAdminJson : TeamMemberJson
    {
    }

    /// <summary>
    /// Unlike TeamMemberJsonResponse, this wrapper does not override the debugger display, so it
    /// shows only what the JsonRecord base provides.
    /// </summary>
    internal record CurrentAdminJsonResponse : JsonRecord
    {

        //
        // Summary:
        //     Gets the information (`Admin_Profile`) of current member.
        public CurrentAdminJson Admin_Profile { get; init; }

    }

    public record UserJsonBase : JsonRecord, IHasId<string>
    {

        //
        // Summary:
        //     Gets the account_id of user.
        public string Account_Id { get; init; }

        //
        // Summary:
        //     Gets the UserJsonName of user.
        public UserJsonName Name { get; init; }

        //
        // Summary:
        //     Gets the email of user.
        public string Email { get; init; }

        //
        // Summary:
        //     Gets whether the user has verified their email address.
        public bool Email_Verified { get; init; }

        //
        // Summary:
        //     Gets a value indicating whether the user has been disabled.
        public bool Disabled { get; init; }

        /// <summary>
        /// Explicit interface implementation: the account ID serves as the identity through IHasId
        /// without adding a public Id property, so serialized JSON and the public surface keep only
        /// Account_Id.
        /// </summary>
        string IHasId<string>.Id => Account_Id;

        /// <summary>
        /// Extends the base display with the email and a not-enabled status driven by Disabled, so
        /// a disabled account stands out in the debugger; types derived from this record inherit
        /// the same display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email).Status.IsNotEnabled(Disabled);

    }

    public record OtherUserJson : UserJsonBase
    {
        //
        // Summary:
        //     Gets whether the other member is a teammate.
        public bool Is_Teammate { get; init; }
    }

    public record CurrentUserJson : UserJsonBase
    {

        //
        // Summary:
        //     Gets the country for the locale.
        public string Country { get; init; }

        //
        // Summary:
        //     Gets the locale for the user.
        public string Locale { get; init; }

        //
        // Summary:
        //     Gets the referral link.
        public string Referral_Link { get; init; }

        //
        // Summary:
        //     Gets whether the user is paired.
        public bool Is_Paired { get; init; }

        //
        // Summary:
        //     Gets the user's Account Type.
        public UserJsonAccountType Account_Type { get; init; }

        //
        // Summary:
        //     Gets the user's root_info.
        public UserJsonRootInfo Root_Info { get; init; }
    }

    public record UserJsonName : JsonRecord
    {

        //
        // Summary:
        //     Gets the given_name of name.
        public string Given_Name { get; init; }

        //
        // Summary:
        //     Gets the surname of name.
        public string Surname { get; init; }

        //
        // Summary:
        //     Gets the familiar name of name.
        public string Familiar_Name { get; init; }

        //
        // Summary:
        //     Gets the display_name of name.
        public string Display_Name { get; init; }

        //
        // Summary:
        //     Gets the abbreviated_name of name.
        public string Abbreviated_Name { get; init; }

        /// <summary>
        /// Only the display name is shown, since it is the single readable form of the name parts.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Display_Name);
    }

    /// <summary>
    /// Account type arrives as a tagged JSON value; this empty record gives it its own type over
    /// the non-generic TagJsonRecord.
    /// </summary>
    public record UserJsonAccountType : TagJsonRecord
    {
    }
}
