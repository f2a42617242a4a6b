using System.Text;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Legal document category names.
/// </summary>
public static class DocumentCategoryNames
{
    /// <summary>Email.</summary>
    public static string Email { get; } = Encoding.UTF8.GetString("Email"u8);
    /// <summary>Letter.</summary>
    public static string Letter { get; } = Encoding.UTF8.GetString("Letter"u8);
    /// <summary>Notice.</summary>
    public static string Notice { get; } = Encoding.UTF8.GetString("Notice"u8);
    /// <summary>Pleading.</summary>
    public static string Pleading { get; } = Encoding.UTF8.GetString("Pleading"u8);
    /// <summary>Motions.</summary>
    public static string Motions { get; } = Encoding.UTF8.GetString("Motions"u8);
    /// <summary>Administration.</summary>
    public static string Administration { get; } = Encoding.UTF8.GetString("Administration"u8);
    /// <summary>Discovery Request.</summary>
    public static string Discovery_Request { get; } = Encoding.UTF8.GetString("Discovery Request"u8);
    /// <summary>Production.</summary>
    public static string Production { get; } = Encoding.UTF8.GetString("Production"u8);
    /// <summary>Order.</summary>
    public static string Order { get; } = Encoding.UTF8.GetString("Order"u8);
    /// <summary>Agreement.</summary>
    public static string Agreement { get; } = Encoding.UTF8.GetString("Agreement"u8);
    /// <summary>Estate Planning Instrument.</summary>
    public static string Estate_Planning_Instrument { get; } = Encoding.UTF8.GetString("Estate Planning Instrument"u8);
    /// <summary>Deed.</summary>
    public static string Deed { get; } = Encoding.UTF8.GetString("Deed"u8);
    /// <summary>Certificate.</summary>
    public static string Certificate { get; } = Encoding.UTF8.GetString("Certificate"u8);
    /// <summary>Report.</summary>
    public static string Report { get; } = Encoding.UTF8.GetString("Report"u8);
    /// <summary>Financial Record.</summary>
    public static string Financial_Record { get; } = Encoding.UTF8.GetString("Financial Record"u8);
    /// <summary>Form.</summary>
    public static string Form { get; } = Encoding.UTF8.GetString("Form"u8);
    /// <summary>Memorandum.</summary>
    public static string Memorandum { get; } = Encoding.UTF8.GetString("Memorandum"u8);
    /// <summary>Invoice.</summary>
    public static string Invoice { get; } = Encoding.UTF8.GetString("Invoice"u8);
}
