/*
 * Creates ApiClientToken values from raw strings or name/value pairs, and returns null instead of
 * a token unless both FedAuth and Rtfa end up non-blank.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public static class ApiClientTokens
{
    public static ApiClientToken None { get; } = new()
    {
        FedAuth = string.Empty,
        Rtfa = string.Empty
    };

    public static ApiClientToken Create(string FedAuth, string Rtfa) =>
        FromDictionary(new Dictionary<string, string>
        {
                        [ApiClientTokenNames.FedAuth] = FedAuth.Coalesce(),
            [ApiClientTokenNames.Rtfa] = Rtfa.Coalesce(),
        });

    public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>>? Values)
    {
        ApiClientToken? ret = null;

        // Keeps only values whose key matches the cookie name and removes any "FedAuth=" text,
        // ignoring case, so a value of FedAuth=abc becomes abc. Rtfa is handled the same way.
        string FedAuth = (from x in Values.EmptyIfNull() where x.Key.AsText().Equals(ApiClientTokenNames.FedAuth) select x.Value).Coalesce().Replace(ApiClientTokenNames.FedAuth + '=', string.Empty, StringComparison.InvariantCultureIgnoreCase);
        string Rtfa = (from x in Values.EmptyIfNull() where x.Key.AsText().Equals(ApiClientTokenNames.Rtfa) select x.Value).Coalesce().Replace(ApiClientTokenNames.Rtfa + '=', string.Empty, StringComparison.InvariantCultureIgnoreCase);
        _ = (from x in Values.EmptyIfNull() where x.Key.AsText().Equals(ApiClientTokenNames.MSFPC) select x.Value).Coalesce();

        if (FedAuth.IsNotBlank() && Rtfa.IsNotBlank())
        {
            ret = new()
            {
                FedAuth = FedAuth,
                Rtfa = Rtfa,
            };
        }

        return ret;

    }

    /// <summary>
    /// A null input or a blank cookie gives null, so the result is either null or a token with both
    /// cookies set.
    /// </summary>
    public static ApiClientToken? CreateIfValid(this ApiClientToken? This) => Create(This?.FedAuth, This?.Rtfa);
}
