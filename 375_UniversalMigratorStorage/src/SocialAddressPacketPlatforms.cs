/*
 * Names the social platforms as constant strings. Each value is produced by nameof, so it equals
 * its property name, for example "LinkedIn" or "X". Callers compare a SocialAddressPacket's
 * Platform against these strings, and any platform not listed can use Other.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public static class SocialAddressPacketPlatforms
{
    public static string Facebook { get; } = nameof(Facebook);
    public static string Google { get; } = nameof(Google);
    public static string Instagram { get; } = nameof(Instagram);
    public static string InstantMessage { get; } = nameof(InstantMessage);
    public static string LinkedIn { get; } = nameof(LinkedIn);
    public static string Pinterest { get; } = nameof(Pinterest);
    public static string Skype { get; } = nameof(Skype);
    public static string Spotify { get; } = nameof(Spotify);
    public static string WhatsApp { get; } = nameof(WhatsApp);
    public static string X { get; } = nameof(X);
    public static string Other { get; } = nameof(Other);
    // The platform that callers name for an address on no social platform (a phone, an e-mail).
    public static string Unknown { get; } = nameof(Unknown);
}
