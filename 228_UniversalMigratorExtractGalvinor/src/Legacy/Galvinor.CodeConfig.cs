/*
 * Holds the fixed lower and upper rate class bounds, 1 and 30.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

static class CodeConfig
{
    public static long RateClassMin { get; } = 1;
    public static long RateClassMax { get; } = 30;
}
