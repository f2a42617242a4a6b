/*
 * Maps legacy numeric codes to MatterValueCodeType: 0 Debit, 1 Credit, anything else Unknown.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy;
internal static class MatterValueCodeTypes
{
    public static MatterValueCodeType Parse(long Input) => Input switch
    {
        0 => MatterValueCodeType.Debit,
        1 => MatterValueCodeType.Credit,
        _ => MatterValueCodeType.Unknown
    };
}
