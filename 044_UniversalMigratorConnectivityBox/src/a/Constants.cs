// Stand-in for the hidden text table Constants.Resources: the original table is not in this repository,
// so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Box;

/// <summary>
/// The outer class holds only the nested Resources class, so callers write
/// Constants.Resources.AccessToken.
/// </summary>
internal static class Constants
{
    /// <summary>
    /// Static getter-only properties with no arguments and no state; every read gives the same
    /// value, in any order.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// These are properties, not const fields, so none of them can be used as an attribute
        /// argument, a case label or a default parameter value.
        /// </summary>
        public static string AccessToken => string.Empty;

        public static string AuthenticationGrantType => string.Empty;

        public static string AuthenticationPath => string.Empty;

        public static string AuthenticationRequest_API_Code => string.Empty;

        public static string AuthenticationRequest_API_GrantType => string.Empty;

        public static string AuthenticationRequest_API_Key => string.Empty;

        public static string AuthenticationRequest_API_RedirectUri => string.Empty;

        public static string AuthenticationRequest_API_Secret => string.Empty;

        public static string Authentication_Application_Key => string.Empty;

        public static string Authentication_Application_RedirectUri => string.Empty;

        public static string Authentication_Application_Secret => string.Empty;

        public static string Authentication_Code => string.Empty;

        public static string Authentication_Grant_Type => string.Empty;

        public static string EmptyString => string.Empty;

        public static string FirstVersion => string.Empty;

        /// <summary>
        /// Members follow ordinal alphabetical order, with underscored names placed after the
        /// plain-letter ones that share their prefix; a new member goes in at its place.
        /// </summary>
        public static string GET_AuthoizationUrl_API_Key => string.Empty;

        public static string GET_AuthoizationUrl_API_RedirectUri => string.Empty;

        public static string GET_AuthoizationUrl_API_ResponseType => string.Empty;

        public static string GET_AuthoizationUrl_API_State => string.Empty;

        public static string RefreshToken => string.Empty;

        public static string RootFolderId => string.Empty;

        public static string TokenType => string.Empty;
    }
}
