using System;
using System.Collections.Generic;
using System.Linq;
using static System.StringExtensions;

namespace UniversalMigrator.Connectivity.Valravik;

public static class ApiClientTokens
{
    /// <summary>
    /// Matches keys ignoring case, as the Headers set compares names ignoring
    /// case. The result is already normalized by AsSafeToken; a blank value gives null.
    /// </summary>
    public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
    {
        ApiClientToken? result = null;

        var authorizationValue = Values
            .EmptyIfNull()
            .Where(x => string.Equals(x.Key, ApiClientTokenNames.Authorization, StringComparison.OrdinalIgnoreCase))
            .Select(x => x.Value)
            .Coalesce();
        if (authorizationValue.IsNotBlank())
        {
            result = new()
            {
                Authorization = authorizationValue,
            };

            result = result.AsSafeToken();
        }

        return result;
    }

    /// <summary>
    /// Keeps the input unchanged; normalization happens only while the token is being checked.
    /// </summary>
    public static ApiClientToken? FromBearer(string? Input)
    {
        ApiClientToken? result = null;

        if (Input.IsNotBlank())
        {
            result = new()
            {
                Authorization = Input,
            };
        }

        return result;
    }
}
