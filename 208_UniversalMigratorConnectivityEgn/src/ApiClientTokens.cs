/*
 * Builds a session token from a set of name/value pairs, such as response cookies. The result is a
 * partial session token holding only the JSESSIONID value, or null when no usable value is found.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public static class ApiClientTokens
    {
        public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
        {
            ApiClientToken? ret = null;
            // A null input is treated as empty. When several pairs carry the cookie name, Coalesce
            // settles the value across them.
            string jSessionId = Values
                .EmptyIfNull()
                .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_JSessionId))
                .Select(x => x.Value)
                .Coalesce();
            // A blank or missing session id yields null rather than a token with an empty id.
            if (ret == null && jSessionId.IsNotBlank())
            {
                ret = new PartialSessionApiClientToken
                {
                    JSessionId = jSessionId
                };
            }
            return ret;
        }
    }
}
