/*
 * Holds the fixed names of the session cookie, the XSRF request header and the sign-in form
 * fields. These are shared by the code that reads tokens from cookies and the code that writes
 * them onto requests.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public static class ApiClientTokenNames
    {
        public static string Cookie_JSessionId { get; } = "JSESSIONID";
        public static string Header_XsrfToken { get; } = "EGNYTE-XSRF-TOKEN";

        /// <summary>
        /// The fields of the sign-in form that the session sign-in posts.
        /// </summary>
        public static string Form_UserName { get; } = "username";
        public static string Form_Password { get; } = "password";

        /// <summary>
        /// Cookie names are compared without regard to case, so "jsessionid" and "JSESSIONID" both
        /// count as members.
        /// </summary>
        public static ImmutableHashSet<string> Cookies { get; } = ImmutableHashSet.ToImmutableHashSet(
            [
                Cookie_JSessionId
            ],
            StringComparer.InvariantCultureIgnoreCase
        );
    }
}
