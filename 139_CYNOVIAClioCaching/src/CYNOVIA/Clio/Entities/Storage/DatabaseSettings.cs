namespace CYNOVIA.Clio.Entities.Storage;

/// <summary>Named settings stored in the database settings table.</summary>
public static class DatabaseSettings
{
    /// <summary>Version of the schema that created the database.</summary>
    public static class CurrentVersion
    {
        public static string Name => "CurrentVersion";

        /// <summary>
        /// Changing this string changes the seeded CurrentVersion row and produces a data update in
        /// the next migration.
        /// </summary>
        public static string Value => "26.11.20.1610";
    }

    /// <summary>Build date of the schema that last modified the database.</summary>
    public static class ModifiedDate
    {
        public static string Name => "ModifiedDate";

        /// <summary>
        /// The value is read on each access, so it follows the build of the running assembly rather
        /// than a fixed date.
        /// </summary>
        public static DateTimeOffset Value => global::InternalAssemblyInfo.AssemblyBuildDate;
    }
}
