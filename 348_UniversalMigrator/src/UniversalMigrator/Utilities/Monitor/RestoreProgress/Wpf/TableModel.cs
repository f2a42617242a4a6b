/*
 * Keeps the live view state for one table in a restore progress monitor and refreshes it from a
 * MetricItem snapshot on each Update call. Each call adds the in-flight, long, success, error and
 * complete counts to time-weighted averages. It also appends a point stamped with Till to each
 * chart series and rebuilds the success and long-running detail rows. Error rows are grouped by
 * reference code and kept in a dictionary across calls, so each code's metrics build up over time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PostSharp.Patterns.Model;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;
using UniversalMigrator.Utilities.Monitor.Wpf;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf
{
    /// <summary>
    /// PostSharp's NotifyPropertyChanged aspect raises change notifications for these properties,
    /// so bindings see the recomputed flags and View_IsExpanded.
    /// </summary>
    [NotifyPropertyChanged]
    public class TableModel :
        DisplayClass
    {
        public required String Name { get; init; }

        public Boolean View_IsExpanded { get; set; }

        public TimeWeightedAverage<Int64, Double> Data_InFlight_Metrics { get; } = new TimeWeightedAverage<Int64, Double>();
        public TimeWeightedAverage<Int64, Double> Data_Long_Metrics { get; } = new TimeWeightedAverage<Int64, Double>();
        public TimeWeightedAverage<Int64, Double> Data_Success_Metrics { get; } = new TimeWeightedAverage<Int64, Double>();
        public TimeWeightedAverage<Int64, Double> Data_Error_Metrics { get; } = new TimeWeightedAverage<Int64, Double>();
        public TimeWeightedAverage<Int64, Double> Data_Complete_Metrics { get; } = new TimeWeightedAverage<Int64, Double>();

        /// <summary>
        /// Recomputed only in Update: it is true while the success metric's Total_Till is less than
        /// Animations.PulseDuration before DateTimeOffset.Now.
        /// </summary>
        public Boolean Data_Success_HasRecentlyChanged { get; private set; }
        public Boolean Data_Error_HasRecentlyChanged { get; private set; }



        /// <summary>
        /// Upper bound on each point series; the trim loop below keeps every series at or under
        /// this after Update adds its point.
        /// </summary>
        const int MaxPoints = 200;

        public ObservableCollection<DataPoint> Data_InFlight_Points { get; } = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> Data_Long_Points { get; } = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> Data_Success_Points { get; } = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> Data_Error_Points { get; } = new ObservableCollection<DataPoint>();

        public ObservableCollection<LongRowModel> Data_Long_Detail { get; } = new ObservableCollection<LongRowModel>();

        public ObservableCollection<SuccessRowModel> Data_Success_Detail { get; } = new ObservableCollection<SuccessRowModel>();

        public ObservableCollection<ErrorModel> Data_Error_Detail { get; } = new ObservableCollection<ErrorModel>();
        /// <summary>
        /// Keys compare case-insensitively, and entries are never removed, so a reference code seen
        /// once keeps its ErrorModel and metrics across later calls.
        /// </summary>
        Dictionary<String, ErrorModel> Data_Error_Detail_ByType { get; } = new Dictionary<String, ErrorModel>(StringComparer.InvariantCultureIgnoreCase);

        public void Update(MetricItem Progress, DateTimeOffset Till)
        {
            var lsInFlight = Progress.InFlight.Count;

            var lsLong = Progress.Long.Count;
            var lsSuccess = Progress.Success.Count;
            var lsError = Progress.Error.Count;
            // Complete means finished either way, so 3 successes and 2 errors give 5.
            var lsComplete = lsSuccess + lsError;

            var lsOther = 0;

            Data_InFlight_Metrics.Add(Till, lsInFlight);

            Data_Long_Metrics.Add(Till, lsLong + lsOther);
            Data_Success_Metrics.Add(Till, lsSuccess + lsOther);
            Data_Error_Metrics.Add(Till, lsError + lsOther);

            Data_Complete_Metrics.Add(Till, lsComplete + lsOther);

            // Both flags compare against the wall clock, not Till, so they depend on when Update
            // runs.
            Data_Success_HasRecentlyChanged = DateTimeOffset.Now - Data_Success_Metrics.Total_Till < Animations.PulseDuration;
            Data_Error_HasRecentlyChanged = DateTimeOffset.Now - Data_Error_Metrics.Total_Till < Animations.PulseDuration;

            var lsPointsCollections = new[] { Data_Long_Points, Data_Success_Points, Data_Error_Points, Data_InFlight_Points };

            foreach (var lsPointsCollection in lsPointsCollections)
            {
                // Removes the oldest points first; with 200 points stored, one is removed and then
                // one is added, so the count stays at 200.
                while (lsPointsCollection.Count >= MaxPoints)
                    lsPointsCollection.RemoveAt(0);
            }

            // Counts of zero or below are stored as null for in-flight, long and error.
            Data_InFlight_Points.Add(new() { Time = Till.LocalDateTime, Count = lsInFlight <= 0 ? null : lsInFlight });

            Data_Long_Points.Add(new() { Time = Till.LocalDateTime, Count = lsLong <= 0 ? null : lsLong });
            // Unlike the other series, success keeps its count even when it is zero.
            Data_Success_Points.Add(new() { Time = Till.LocalDateTime, Count = lsSuccess });
            Data_Error_Points.Add(new() { Time = Till.LocalDateTime, Count = lsError <= 0 ? null : lsError });

            // Detail rows are rebuilt from scratch on each call, so they mirror only the current
            // snapshot.
            Data_Success_Detail.Clear();
            foreach (var lsSuccess_Value in Progress.Success.Values)
            {
                var lsSuccess_Detail = new SuccessRowModel
                {
                    Id = lsSuccess_Value.Id,
                    Table = this,
                    Task_Log = lsSuccess_Value.Task_Log,
                    Result_View_Url = lsSuccess_Value.Result_View_Url,
                };

                Data_Success_Detail.Add(lsSuccess_Detail);
            }

            Data_Long_Detail.Clear();
            // Longest-running first; a null Task_Duration is shown as TimeSpan.Zero.
            foreach (var lsLong_Value in Progress.Long.Values.OrderByDescending(x => x.Task_Duration))
            {
                var lsLong_Detail = new LongRowModel 
                {
                    Id = lsLong_Value.Id,
                    Table = this,
                    Task_Log = lsLong_Value.Task_Log,
                    Duration = lsLong_Value.Task_Duration ?? TimeSpan.Zero
                };

                Data_Long_Detail.Add(lsLong_Detail);
            }

            Data_Error_Detail.Clear();

            foreach (var lsError_ByErrorType_LogPath in Progress.Error_ByErrorReferenceCode)
            {
                // The same ErrorModel instance is reused across calls so its Metrics accumulate; a
                // new one is made only for a code not seen before.
                if (!Data_Error_Detail_ByType.TryGetValue(lsError_ByErrorType_LogPath.Key, out var lsError_Detail))
                {
                    lsError_Detail = new()
                    {
                        Table = this,
                        ReferenceCode = lsError_ByErrorType_LogPath.Key
                    };

                    Data_Error_Detail_ByType[lsError_ByErrorType_LogPath.Key] = lsError_Detail;
                }

                // Samples this code's group size at Till; codes missing from this snapshot get no
                // new sample this call.
                lsError_Detail.Metrics.Add(Till, lsError_ByErrorType_LogPath.Count());
            }

            // Lists every known code, including ones absent from the current snapshot, ordered by
            // their Metrics.Total from highest to lowest.
            Data_Error_Detail.Add(Data_Error_Detail_ByType.OrderByDescending(x => x.Value.Metrics.Total).Select(x => x.Value));
        }
    }
}
