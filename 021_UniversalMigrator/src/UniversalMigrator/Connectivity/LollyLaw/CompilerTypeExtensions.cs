namespace UniversalMigrator.Connectivity.LollyLaw;

public static class CompilerTypeExtensions
{
    /// <summary>
    /// The type name that a compiler-generated record ToString starts with, e.g. "ContactJsonMetaDataCms".
    /// </summary>
    public static string CompilerType(this object This) => This.GetType().Name;
}
