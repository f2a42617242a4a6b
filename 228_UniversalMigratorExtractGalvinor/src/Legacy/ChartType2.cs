/*
 * A second set of chart type values, numbered 0 to 3, Unknown at zero.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum ChartType2
{
	Unknown = 0,
	Unknown_O = 1,
	Unknown_R = 2,
	Unknown_T = 3
}
