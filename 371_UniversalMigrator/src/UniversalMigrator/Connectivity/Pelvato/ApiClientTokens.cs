/*
 * Creates tokens: None is an all-blank placeholder, and FromBearer reads ids and expiry out of a
 * bearer string's claims.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public static class ApiClientTokens
{
    public static ApiClientToken None { get; } = new ApiClientToken()
    {
        AccessToken = String.Empty,
        UserId = String.Empty,
        FirmId = String.Empty,
        DeviceId = String.Empty,
        RefreshToken = String.Empty,
        Expires_At = null,
    };

    /// <summary>
    /// Returns null unless the bearer decodes to claims with non-blank sub and fir_id values;
    /// DeviceId and RefreshToken are copied as given.
    /// </summary>
    public static ApiClientToken? FromBearer(string? Bearer, string? DeviceId = null, string? RefreshToken = null)
    {
        ApiClientToken? ret = null;
        string? UserId = null;
        string? FirmId = null;
        System.DateTimeOffset? expires = null;

        try
        {
            // Removes every "Bearer " occurrence regardless of case, and the stripped value is
            // what gets stored as AccessToken.
            Bearer = Bearer?.Replace("Bearer ", String.Empty, System.StringComparison.InvariantCultureIgnoreCase);

            // The second dot-separated segment, which is the JWT payload, is decoded to bytes and
            // read as UTF-8 JSON.
            byte[] bytes = Bearer.SplitDot(System.StringSplitOptions.RemoveEmptyEntries).Skip(1).Coalesce().DecodeStringAsBytes();
            string json = System.Text.Encoding.UTF8.GetString(bytes);

            System.Collections.Generic.Dictionary<string, object>? claims = ConfiguredJsonSerializers.Default.Deserialize<System.Collections.Generic.Dictionary<string, object>?>(json);

            UserId = claims.TryGetValue("sub", null)?.ToString();   // Person ID
            FirmId = claims.TryGetValue("fir_id", null)?.ToString();   // Firm ID
            string? exp = claims.TryGetValue("exp", null)?.ToString();

            // exp is taken as Unix seconds and converted to local time; a value that does not
            // parse as a long leaves the expiry null.
            if (exp != null && exp.Parse().AsLong().TryGetValue() is long seconds)
                expires = System.DateTimeOffset.FromUnixTimeSeconds(seconds).ToLocalTime();
        }
        catch (System.Exception ex)
        {
            // A decode or parse failure leaves UserId and FirmId null, so the blank check below
            // returns null.
            ex.Ignore();
        }

        if (Bearer.IsNotBlank() && UserId.IsNotBlank() && FirmId.IsNotBlank())
        {
            ret = new ApiClientToken()
            {
                AccessToken = Bearer,
                FirmId = FirmId,
                UserId = UserId,
                DeviceId = DeviceId,
                RefreshToken = RefreshToken,
                Expires_At = expires,
            };
        }

        return ret;
    }
}
