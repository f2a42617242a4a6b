using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    /// <summary>
    /// Centralize the business logic for evaluating whether a PP packet
    /// is active or deleted, including custom rules for certain types.
    /// </summary>
    internal class ActivePacketStatusProvider :
        PacketStatusProvider
    {
        /// <summary>
        /// Any input that the base class does not map ends up with the default status value instead
        /// of null.
        /// </summary>
        protected override PacketStatus? GetPacketStatusInternal <T> (
            T Input
            )
        {
            var ReturnValue =
                base.GetPacketStatusInternal (
                    Input
                    );

            // With no argument this returns default(PacketStatus), the enum's zero value.
            return
                ReturnValue
                .GetValueOrDefault ();
        }
    }
}
