namespace UniversalMigrator.Extract.MFiles;

internal static class App
{
    /// <summary>
    /// The field part of the ids of the address packets made per slot, one per field.
    /// </summary>
    public static class Fields
    {
        public const string Email1 = nameof(Email1);

        public const string Email2 = nameof(Email2);

        public const string Phone_Cell = nameof(Phone_Cell);

        public const string Phone_Other = nameof(Phone_Other);

        public const string Phone_Fax = nameof(Phone_Fax);
    }
}
