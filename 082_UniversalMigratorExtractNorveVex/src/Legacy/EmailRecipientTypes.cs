/*
 * Maps numeric recipient type codes 0, 1 and 2 to their enum members; any other code, such as 3 or
 * -1, becomes Unknown.
 */
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal static class EmailRecipientTypes
{
    public static EmailRecipientType Parse(long Input) => Input switch
    {
        0 => EmailRecipientType.Unknown0,
        1 => EmailRecipientType.Unknown1,
        2 => EmailRecipientType.Unknown2,
        _ => EmailRecipientType.Unknown,
    };
}
