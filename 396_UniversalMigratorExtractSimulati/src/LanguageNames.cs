using System.Collections.Frozen;
using System.Text;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Language names for linguistically diverse name generation.
/// </summary>
public static class LanguageNames
{
    /// <summary>Arabic.</summary>
    public static string Arabic { get; } = Encoding.UTF8.GetString("Arabic"u8);
    /// <summary>Chinese.</summary>
    public static string Chinese { get; } = Encoding.UTF8.GetString("Chinese"u8);
    /// <summary>English.</summary>
    public static string English { get; } = Encoding.UTF8.GetString("English"u8);
    /// <summary>French.</summary>
    public static string French { get; } = Encoding.UTF8.GetString("French"u8);
    /// <summary>German.</summary>
    public static string German { get; } = Encoding.UTF8.GetString("German"u8);
    /// <summary>Haitian Creole.</summary>
    public static string Haitian_Creole { get; } = Encoding.UTF8.GetString("Haitian Creole"u8);
    /// <summary>Hindi.</summary>
    public static string Hindi { get; } = Encoding.UTF8.GetString("Hindi"u8);
    /// <summary>Korean.</summary>
    public static string Korean { get; } = Encoding.UTF8.GetString("Korean"u8);
    /// <summary>Portuguese.</summary>
    public static string Portuguese { get; } = Encoding.UTF8.GetString("Portuguese"u8);
    /// <summary>Russian.</summary>
    public static string Russian { get; } = Encoding.UTF8.GetString("Russian"u8);
    /// <summary>Spanish.</summary>
    public static string Spanish { get; } = Encoding.UTF8.GetString("Spanish"u8);
    /// <summary>Tagalog.</summary>
    public static string Tagalog { get; } = Encoding.UTF8.GetString("Tagalog"u8);
    /// <summary>Vietnamese.</summary>
    public static string Vietnamese { get; } = Encoding.UTF8.GetString("Vietnamese"u8);

    /// <summary>
    /// All language values.
    /// </summary>
    public static FrozenSet<string> All { get; } =
    [
        with(StringComparer.InvariantCultureIgnoreCase),
        Arabic,
        Chinese,
        English,
        French,
        German,
        Haitian_Creole,
        Hindi,
        Korean,
        Portuguese,
        Russian,
        Spanish,
        Tagalog,
        Vietnamese
    ];
}
