namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// The pieces that a record's ToString puts around its members, as the compiler writes them:
/// "Timekeeper { UserId = 1, Name = A }".
/// </summary>
internal static class SpecialBinding
{
    public const string StartPrintMembers = " { ";
    public const string SimpleEnd = " ";
    public const string EndPrintMembers = "}";
    public const string Comma = ", ";
    public const string Assignment = " = ";
}
