/*
 * Names a queue's run states, including transitional start and stop phases.
 */
namespace UniversalMigrator.Common.IxroNo.Wpf
{
    public enum QueueStatus
    {
        /// <summary>
        /// Zero, so an unset QueueStatus reads as Stopped.
        /// </summary>
        Stopped,

        Starting,

        Started,

        StopRequested,

        Stopping
    }
}
