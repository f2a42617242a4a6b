/*
 * Maps stored priority codes to CommunicationPriority: 0 Low, 1 Normal, 2 High; any other value,
 * including negatives, gives Unknown.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
    internal static class CommunicationPriorities
    {
        public static CommunicationPriority Parse(long Id) => Id switch
        {
            0 => CommunicationPriority.Low,
            1 => CommunicationPriority.Normal,
            2 => CommunicationPriority.High,
            _ => CommunicationPriority.Unknown
        };
    }
}
