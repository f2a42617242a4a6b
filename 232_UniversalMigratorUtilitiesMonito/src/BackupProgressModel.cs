/*
 * Tracks backup progress from successive snapshots of cumulative row counts per packet type,
 * turning each snapshot into per-table points and an overall rate. Start resets all state; each
 * AddCounts call diffs against the previous snapshot, so the first call after Start only records a
 * baseline. Stop ends each table's series.
 */
using PostSharp.Patterns.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UniversalMigrator.Storage;
using UniversalMigrator.Utilities.Monitor.Wpf;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Wpf;

[NotifyPropertyChanged]
internal sealed class BackupProgressModel : DisplayClass
{
	private IReadOnlyDictionary<Type, long>? LastCounts { get; set; }

	private readonly Dictionary<Type, TableModel> Data_ByTable = [];

	public ObservableCollection<TableModel> Data { get; } = new (); 

	public TimeWeightedAverage<long, double> Counts { get; } = new TimeWeightedAverage<long, double> ();
	public long Total { get; private set; }

	public bool IsRunning { get; private set; }
	public void Start ()
	{
		LastCounts = null;
		Data_ByTable.Clear ();
		Data.Clear ();
		Counts.Clear ();
		Total = 0;
		IsRunning = true;
	}
	public void Stop ()
	{
		IsRunning = false;
		foreach ((Type ByType, TableModel ByTable) in Data_ByTable)
		{
			ByTable.Stop ();
		}
	}
	public void AddCounts (DateTimeOffset Now, IReadOnlyDictionary<Type, long> Counts)
	{
		var NowLocal = Now.LocalDateTime;
		long Total = 0;
		foreach (long ByCount in Counts.Values)
		{
			Total += ByCount;
		}

		this.Total = Total;

		if (LastCounts is not null)
		{
			long TotalAdded = 0;
			foreach ((Type ByType, long ByCount) in Counts)
			{
				// A type absent from the previous snapshot counts from zero, so 40 now and absent
				// before gives Added 40.
				long Added = ByCount - (LastCounts.TryGetValue (ByType, out var X) ? X : 0);
				TotalAdded += Added;

				// A table already tracked gets a point on every snapshot, even when nothing was
				// added; an untracked type gets one only once its count is positive.
				if (Added is > 0 || Data_ByTable.ContainsKey (ByType) || !Data_ByTable.ContainsKey (ByType) && ByCount is > 0)
				{

					if (!Data_ByTable.TryGetValue (ByType, out var ByTable))
					{
						var TableName = MigrationDbContextTables.GetTableNameForPacket (ByType);
						ByTable = new TableModel () { Table = TableName };
						Data_ByTable [ByType] = ByTable;

						InsertAlphabetically (ByTable);
					}

					var Point = new TableCountPoint () { Time = NowLocal, Added = Added, Total = ByCount };
					ByTable.AddPoint (Point);
				}
			}
			// Only a nonzero overall change feeds the time-weighted average.
			if (TotalAdded is not 0)
			{
				this.Counts.Add (Now, TotalAdded);
			}
		}

		LastCounts = Counts;
	}

	void InsertAlphabetically (TableModel Series)
	{
		int Index = 0;
		// The linear scan stops at the first name that does not precede the new one, which keeps
		// Data sorted case-insensitively; an equal name is inserted before the existing entry.
		while (Index < Data.Count && string.Compare (Data [Index].Table, Series.Table, StringComparison.CurrentCultureIgnoreCase) < 0)// String.Compare Returns a negative integer if the calling string precedes 
		{
			Index++;
		}
		Data.Insert (Index, Series);
	}
}
