// This assembly's own build information, which the seeded ModifiedDate setting reads
// (CYNOVIA.Clio.Entities.Storage.DatabaseSettings); the same date and version as the other parts'.
internal static class InternalAssemblyInfo
{
    public static DateTimeOffset AssemblyBuildDate { get; }
        = DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);
}
