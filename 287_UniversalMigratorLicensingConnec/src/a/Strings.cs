// Stand-in for the hidden text table Strings: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Licensing.Connectivity;

/// <summary>
/// Exposes named text values as static read-only properties of one static class with no backing
/// fields. The names fall into groups that share a lead word, such as the ErrorJson,
/// LicenseResponseDataJson and Shard entries, and a production and a staging pair of host and name.
/// Each getter returns string.Empty on every read, and nothing is cached or shared, so the order of
/// reads never matters.
/// </summary>
internal static class Strings
{
    public static string DataJson => string.Empty;

    public static string ErrorJson => string.Empty;

    public static string ErrorJsonCode => string.Empty;

    public static string ErrorJsonDetails => string.Empty;

    public static string ErrorJsonMessage => string.Empty;

    public static string LicensePath => string.Empty;

    public static string LicenseRequestJson => string.Empty;

    public static string LicenseRequestJsonRequest => string.Empty;

    public static string LicenseResponseDataJson => string.Empty;

    public static string LicenseResponseDataJsonResponses => string.Empty;

    public static string ProductionHost => string.Empty;

    public static string ProductionName => string.Empty;

    public static string RecordStructPartLead => string.Empty;

    public static string RecordStructStart => string.Empty;

    public static string RequestJson => string.Empty;

    public static string ResponseJson => string.Empty;

    public static string ResponseJsonDataOfTData => string.Empty;

    public static string ResponseJsonError => string.Empty;

    public static string Shard => string.Empty;

    public static string ShardApiHost => string.Empty;

    public static string ShardName => string.Empty;

    public static string StagingHost => string.Empty;

    public static string StagingName => string.Empty;

    /// <summary>
    /// Like every other member here, this is a getter and not a constant, so it is evaluated at
    /// each read and cannot serve as a case label.
    /// </summary>
    public static string UrisCountInvalid => string.Empty;
}
