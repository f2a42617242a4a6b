/*
 * Chart type values numbered 0 to 6, with Unknown as the zero default.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum ChartType
{
	Unknown = 0,
	Unknown_A = 1,
	Unknown_B = 2,
	Unknown_E = 3,
	Unknown_I = 4,
	Unknown_L = 5,
	Unknown_R = 6
}
