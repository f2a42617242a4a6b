using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    /// <summary>
    /// Centralize the business logic for evaluating whether a PP packet
    /// is active or deleted, including custom rules for certain types.
    /// </summary>
    internal class ArchivedPacketStatusProvider :
        PacketStatusProvider
    {
        /// <summary>
        /// Any input that the base class does not map is treated as deleted rather than left
        /// without a status.
        /// </summary>
        protected override PacketStatus? GetPacketStatusInternal <T> (
            T Input
            )
        {
            var ReturnValue =
                base.GetPacketStatusInternal (
                    Input
                    );

            // Users and matters keep their own status; only other types fall back to Deleted.
            return
                ReturnValue
                .GetValueOrDefault (
                    PacketStatus.Deleted
                    );
        }
    }
}
