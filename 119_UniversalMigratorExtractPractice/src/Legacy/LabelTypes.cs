/*
 * Maps the stored label kind code to LabelType: 0 is Client, 1 is Matter, 2 is Transaction, and
 * null or anything else is Unknown.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class LabelTypes
{
    public static LabelType Parse(long? Input)
    {
        return Input switch
               {
                   0 => LabelType.Client,
                   1 => LabelType.Matter,
                   2 => LabelType.Transaction,
                   _ => LabelType.Unknown
               };
    }
}
