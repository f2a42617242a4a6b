/*
 * Tracks one table's backup progress for a WPF view. AddPoint records samples with added rows in a
 * point list and a time-weighted average, and updates the running total while flagging whether it
 * changed. Stop clears that flag, and the NotifyPropertyChanged attribute raises change
 * notifications.
 */
using System;
using System.Collections.ObjectModel;
using PostSharp.Patterns.Collections;
using PostSharp.Patterns.Model;
using UniversalMigrator.Storage;
using UniversalMigrator.Utilities.Monitor.Wpf;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf
{
    [NotifyPropertyChanged]
    internal sealed class TableModel : DisplayClass
    {
        public required string Table { get; init; }

        public ObservableCollection<TableCountPoint> Points { get; } = [];

        public TimeWeightedAverage<long, double> Counts { get; } = new();

        public long Total { get; private set; } = 0L;

        public bool Total_HasRecentlyChanged { get; set; } = false;

        public void Stop()
        {
            Total_HasRecentlyChanged = false;
        }

        [SafeForDependencyAnalysis]
        public bool Table_IsError
        {
            get => Table.AsText().Equals(MigrationDbContextTables.ErrorPacket);
        }

        [SafeForDependencyAnalysis]
        public string Table_Query_Select
        {
            // Lists the newest rows first by the Row column, capped at 1000.
            get => $"SELECT TOP 1000 * FROM {Table} ORDER BY {nameof(Frame.Row)} DESC";
        }

        public bool View_IsExpanded { get; set; } = false;

        public void AddPoint(TableCountPoint Input)
        {
            // Samples with zero added rows stay off the chart and out of the average but still
            // update the total.
            if (Input.Added != 0L)
            {
                Points.Add(Input);
                Counts.Add(Input.Time, Input.Added);
            }

            var Total = Input.Total;
            // A total of 500 followed by a sample totalling 520 sets the flag; a second sample of
            // 520 clears it.
            if (this.Total != Total)
            {
                Total_HasRecentlyChanged = true;
            }
            else
            {
                Total_HasRecentlyChanged = false;
            }

            // Assigned only after the comparison, so the flag always compares against the previous
            // total.
            this.Total = Total;
        }
    }
}
