/*
 * Maps Practice Panther JSON records to a PacketStatus. GetPacketStatus calls the virtual
 * GetPacketStatusInternal, which sends users and matters to their GetCustomPacketStatus overload
 * and returns null for any other type. Derived providers override GetPacketStatusInternal to
 * replace that null with their own fallback before GetPacketStatus unwraps it.
 */
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    /// <summary>
    /// Centralize the business logic for evaluating whether a PP packet
    /// is active or deleted, including custom rules for certain types.
    /// </summary>
    internal abstract class PacketStatusProvider :
        DisplayClass
    {
        public PacketStatus GetPacketStatus <T> (
            T Input
            )
        {
            var ReturnValue =
                GetPacketStatusInternal (
                    Input
                    );

            // A null result becomes default(PacketStatus), the enum's zero value, unless an
            // override already supplied a fallback.
            return
                ReturnValue
                .GetValueOrDefault ();
        }

        protected PacketStatus GetCustomPacketStatus (
            UserJson Input
            )
        {
            // Only the Is_Active flag is consulted, so a user can be Active or Deleted but never
            // Archived.
            var ReturnValue =
                Input
                .Is_Active
                ? PacketStatus.Active
                : PacketStatus.Deleted
                ;

            return
                ReturnValue;
        }

        protected PacketStatus GetCustomPacketStatus (
            MatterJson Input
            )
        {
            // Closed maps to Archived and Open maps to Active; every other MatterStatus value
            // falls to Deleted.
            var ReturnValue =
                Input.Status switch
                {
                    MatterStatus.Closed
                    => PacketStatus.Archived,

                    MatterStatus.Open
                    => PacketStatus.Active,

                    _ =>
                    PacketStatus.Deleted
                }
                ;

            return
                ReturnValue;
        }

        protected virtual PacketStatus? GetPacketStatusInternal <T> (
            T Input
            )
        {
            var ReturnValue =
                default (
                    PacketStatus?
                    )
                ;

            // Matching on the runtime type lets one generic entry point serve both record types;
            // an input of neither type leaves the result null.
            if (Input is UserJson iUser1)
            {
                ReturnValue =
                    GetCustomPacketStatus (
                        iUser1
                        );
            }
            else if (Input is MatterJson iMatter1)
            {
                ReturnValue =
                    GetCustomPacketStatus (
                        iMatter1
                        );
            }

            return
                ReturnValue;
        }
    }
}
