using System.Text;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Law firm marketing source names.
/// </summary>
public static class MarketingSourceNames
{
    /// <summary>Past Client.</summary>
    public static string Past_Client { get; } = Encoding.UTF8.GetString("Past Client"u8);
    /// <summary>Friend or Family.</summary>
    public static string Friend_or_Family { get; } = Encoding.UTF8.GetString("Friend or Family"u8);
    /// <summary>Internet Search.</summary>
    public static string Internet_Search { get; } = Encoding.UTF8.GetString("Internet Search"u8);
    /// <summary>Another Lawyer.</summary>
    public static string Another_Lawyer { get; } = Encoding.UTF8.GetString("Another Lawyer"u8);
    /// <summary>Firm Website.</summary>
    public static string Firm_Website { get; } = Encoding.UTF8.GetString("Firm Website"u8);
    /// <summary>Online Directory.</summary>
    public static string Online_Directory { get; } = Encoding.UTF8.GetString("Online Directory"u8);
    /// <summary>Map Listing.</summary>
    public static string Map_Listing { get; } = Encoding.UTF8.GetString("Map Listing"u8);
    /// <summary>Social Media.</summary>
    public static string Social_Media { get; } = Encoding.UTF8.GetString("Social Media"u8);
    /// <summary>Doctor, Accountant, or Agent.</summary>
    public static string Doctor_Accountant_or_Agent { get; } = Encoding.UTF8.GetString("Doctor, Accountant, or Agent"u8);
    /// <summary>Community Event.</summary>
    public static string Community_Event { get; } = Encoding.UTF8.GetString("Community Event"u8);
    /// <summary>Walk In.</summary>
    public static string Walk_In { get; } = Encoding.UTF8.GetString("Walk In"u8);
    /// <summary>Billboard.</summary>
    public static string Billboard { get; } = Encoding.UTF8.GetString("Billboard"u8);
    /// <summary>Radio.</summary>
    public static string Radio { get; } = Encoding.UTF8.GetString("Radio"u8);
}
