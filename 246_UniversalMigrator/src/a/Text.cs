// Stand-in for the hidden text table Text of the legacy records (Invoice, InvoiceItem, Matter,
// MatterNote): the original table is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Time59.Legacy;

internal static class Text
{
	internal static string b58 => string.Empty;
	internal static string b59 => string.Empty;
	internal static string b8a => string.Empty;
	internal static string bpf => string.Empty;
	internal static string c07 => string.Empty;
	internal static string c0g => string.Empty;
	internal static string c3k => string.Empty;
	internal static string c3l => string.Empty;
	internal static string c3m => string.Empty;
	internal static string c3n => string.Empty;
	internal static string c3o => string.Empty;
	internal static string c3p => string.Empty;
	internal static string c3q => string.Empty;
	internal static string c3r => string.Empty;
	internal static string c42 => string.Empty;
	internal static string c43 => string.Empty;
	internal static string c44 => string.Empty;
	internal static string c4a => string.Empty;
	internal static string c4b => string.Empty;
	internal static string c4c => string.Empty;
	internal static string c4d => string.Empty;
	internal static string c4e => string.Empty;
	internal static string c4k => string.Empty;
	internal static string c4m => string.Empty;
	internal static string c4n => string.Empty;
}
