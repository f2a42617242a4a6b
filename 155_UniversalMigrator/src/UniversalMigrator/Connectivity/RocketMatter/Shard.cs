/*
 * Describes a shard by name, API host and authentication host, builds its OAuth authorize address
 * from the authentication host, and exposes one production shard.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record Shard : DisplayRecord
{
    public Shard() : base() { }
    public required string Name { get; init; } = default!;
    public required string HostName { get; init; } = default!;
    public required string AuthenticationHostName { get; init; } = default!;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}
public static class ShardExtensions
{
    /* SPECIMEN
     * [GET] https://auth.rocketmatter.com/oauth/authorize?client_id=editor&response_type=code&scope=openid,profile,email&state=!A2sBC2CIIbepacRa8wsA22FIE77kcraKIQA44kNA2eR77tC66MPayememCOQAPwQ0oGeMwA08gAaEaEskkcSgGcUES84gqGUoECiAIieCk$E6kTowWs&acr_values=&response_mode=&nonce=&max_age=21600&hints=&code_challenge=5E-DoleaO-t8Q9WxqQFlQB4t9-G3Hrrpm4unCuC1tNw&code_challenge_method=S256
     */
    public static string? AuthorizationUri(this Shard This) => @"https://"+This?.AuthenticationHostName+@"/oauth/authorize";
}
public static class Shards
{
    /// <summary>
    /// Production uses the same host for the API and for authentication.
    /// </summary>
    public static Shard Production { get; } = new Shard
    {
        Name = "Production",
        HostName = "auth.rocketmatter.com",
        AuthenticationHostName = "auth.rocketmatter.com"
    };
}
