using System;
using System.Runtime.CompilerServices;

namespace CYNOVIA.Clio.Entities.Json
{
    /// <summary>
    /// Represents the status of a bulk operation
    /// </summary>
    public record BulkActionJson : JsonBase<long, BulkActionJson>
    {
        /// <summary>
        /// The status of the bulk update
        /// </summary>
        public BulkActionStatus Status { get; init; }
        /// <summary>
        /// The number of records requested to be updated
        /// </summary>
        public long Requested { get; init; }
        /// <summary>
        /// The number of records to be updated, which have already been updated
        /// </summary>
        public long Performed { get; init; }
        /// <summary>
        /// The date and time of the latest record completed
        /// </summary>
        public DateTimeOffset? Last_Action_Performed_At { get; init; }
        /// <summary>
        /// An HTTP url that can be used to request additional information about requests
        /// </summary>
        public string Response_Url { get; init; } = null!;
        
        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The elapsed value is null-propagated: if Last_Action_Performed_At or Created_At is
            // null the text shows only " Elapsed". With 40 of 100 done it shows "40/100
            // Processed".
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Prefix.Add(Status)
                       .Data.Add($"{Performed}/{Requested} Processed")
                       .Postfix.Add($"{Last_Action_Performed_At - Created_At} Elapsed");
        }
    }

    /// <summary>
    /// Running and finished are disjoint; a null or unlisted status reports false from both, so
    /// callers should not treat "not running" as done.
    /// </summary>
    public static class BulkActionStatusExtensions
    {
        /// <summary>
        /// Marking_Exports_Read counts as running, while its failure variant counts as finished.
        /// </summary>
        public static bool IsRunning(this BulkActionStatus? This) => This is 
            BulkActionStatus.Queued or 
            BulkActionStatus.In_Progress or
            BulkActionStatus.Marking_Exports_Read;
        
        public static bool IsFinished(this BulkActionStatus? This) => This is 
            BulkActionStatus.Successful or 
            BulkActionStatus.Failed or
            BulkActionStatus.Marking_Exports_Read_Failed or 
            BulkActionStatus.Export_Generation_Failed;
    }
}
