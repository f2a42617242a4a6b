/*
 * Wraps a sequence of name-value pairs in an ApiClientToken by copying them into an immutable
 * dictionary. A null input returns null, and a key repeated with a different value throws
 * ArgumentException.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CasePacer
{

    public static class ApiClientTokens
    {
        public static ApiClientToken FromDictionary(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.String, System.String>> Input)
        {
            ApiClientToken? ret = default(ApiClientToken?);
            if (Input is not null)
            {
                ret = new ApiClientToken() { Cookies = Input.ToImmutableDictionary() };
            }

            return (ApiClientToken)ret!;
        }

    }

}
