/*
 * Lists the possible matter statuses with fixed integer values; Unknown is zero, so an unset
 * status reads as Unknown.
 */
namespace UniversalMigrator.Extract.Elite.Legacy
{
    /// <summary>
    /// The status of a matter.
    /// </summary>
    enum MatterStatus
    {
        Unknown = 0,

        Open = 1,

        InProgress = 2,

        Pending = 3,

        OpenForTime = 4,

        OpenForCosts = 5,

        Closed = 6,

        Declined = 7,

        Miscellaneous = 8,

        Inactive = 9,
    }
}
