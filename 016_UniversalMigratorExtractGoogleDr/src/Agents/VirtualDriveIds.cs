/*
 * Holds two fixed ids that DocumentDriveAgent matches to give virtual drives titles without
 * fetching.
 */
namespace UniversalMigrator.Extract.GoogleDrive.Agents
{
    static class VirtualDriveIds
    {
        public static string MyDrive { get; }
            = "{9C493114-D28A-418B-BF64-5C0F8F144682}";
        public static string Shares { get; }
            = "{D8636EE8-1251-4631-A9FD-4F3756C1B677}";
    }
}
