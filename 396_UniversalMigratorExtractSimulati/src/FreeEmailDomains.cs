using System.Collections.Frozen;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Free email provider domain names.
/// </summary>
/// <remarks>
/// Covers major free email providers and their major regional variants.
/// </remarks>
public static class FreeEmailDomains
{
    /// <summary>
    /// All free email domain values.
    /// </summary>
    public static FrozenSet<string> Values { get; } =
    [
        with(StringComparer.InvariantCultureIgnoreCase),
        // Global (Western)
        "gmail.com",
        "outlook.com",
        "yahoo.com",
        "aol.com",
        "protonmail.com",
        "zoho.com",
        "fastmail.com",
        "icloud.com",
        "live.com",
        // Major Regional (China)
        "163.com",     // NetEase
        "qq.com",      // Tencent QQ
        "126.com",     // NetEase
        "sina.com",    // Sina
        "yeah.net",    // NetEase
        // Major Regional (Russia)
        "mail.ru",     // Mail.ru Group
        "yandex.ru",   // Yandex
        "rambler.ru",  // Rambler
        // Major Regional (Brazil)
        "uol.com.br",  // Universo Online
        "bol.com.br",  // UOL subsidiary
        "ig.com.br",   // IG Group
        "terra.com.br", // Terra
        // Major Regional (India)
        "rediffmail.com",
        // Major Regional (South Korea)
        "naver.com",
        "daum.net",    // Kakao
        // Major Regional (Japan)
        "nifty.com",
        // Major Regional (Czechia)
        "seznam.cz",
        "centrum.cz",
        // Major Regional (Taiwan)
        "yahoo.com.tw",
        // Major Regional (Netherlands)
        "ziggo.nl"
    ];
}
