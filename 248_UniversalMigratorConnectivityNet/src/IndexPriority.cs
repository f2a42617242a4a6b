/*
 * Four ascending levels from Low 0 to UltraHigh 3, with Low as the default.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum IndexPriority
    {
        Low = 0,
        Normal = 1,
        High = 2,
        UltraHigh = 3,
    }
}
