// Stand-in for the hidden text table Language, which the firm's own work (the opening of its books,
// the trust account reviews and payments) reads its wording from: the original table is not in this
// repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Extract.Simulation.AI;

internal static class Language
{
	internal static string apx() => string.Empty;
	internal static string aqj() => string.Empty;
	internal static string chj() => string.Empty;
	internal static string dlz() => string.Empty;
	internal static string dma() => string.Empty;
	internal static string dmb() => string.Empty;
	internal static string dmc() => string.Empty;
	internal static string dmd() => string.Empty;
	internal static string dme() => string.Empty;
	internal static string dmf() => string.Empty;
	internal static string dmg() => string.Empty;
	internal static string dmh() => string.Empty;
	internal static string dmi() => string.Empty;
	internal static string dmj() => string.Empty;
	internal static string dmk() => string.Empty;
	internal static string dml() => string.Empty;
	internal static string dmm() => string.Empty;
	internal static string dmn() => string.Empty;
	internal static string dmo() => string.Empty;
	internal static string dmp() => string.Empty;
}
