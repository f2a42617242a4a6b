/*
 * Chart format values; only Unknown_A is named beyond the zero Unknown.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum ChartFormat
{
	Unknown = 0,
	Unknown_A = 1
}
