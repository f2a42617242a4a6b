// Stand-in for the hidden text table a.bj (column names and queries of the BillQuick office, terms
// and matter category records): the original table is not in this repository, so every accessor
// returns string.Empty.
namespace a;

internal static class bj
{
	internal static string aip() => string.Empty;
	internal static string ais() => string.Empty;
	internal static string akz() => string.Empty;
	internal static string ala() => string.Empty;
	internal static string alb() => string.Empty;
	internal static string amc() => string.Empty;
	internal static string aon() => string.Empty;
	internal static string ark() => string.Empty;
	internal static string arl() => string.Empty;
	internal static string arm() => string.Empty;
	internal static string arn() => string.Empty;
	internal static string aro() => string.Empty;
	internal static string arp() => string.Empty;
	internal static string arq() => string.Empty;
	internal static string arr() => string.Empty;
	internal static string ars() => string.Empty;
	internal static string art() => string.Empty;
	internal static string aru() => string.Empty;
	internal static string arv() => string.Empty;
	internal static string arw() => string.Empty;
	internal static string arx() => string.Empty;
	internal static string ask() => string.Empty;
	internal static string asl() => string.Empty;
	internal static string asm() => string.Empty;
	internal static string axr() => string.Empty;
	internal static string axv() => string.Empty;
	internal static string axw() => string.Empty;
}
