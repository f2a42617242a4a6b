/*
 * Collects restore metrics per packet type into table rows for a WPF view. Start resets every
 * collection and total and sets IsRunning; Apply then creates a row per packet type the first time
 * it reports, updates it, and feeds the batch's success count into Counts. Stop only clears
 * IsRunning.
 */
using PostSharp.Patterns.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Telerik.Windows.Controls;
using UniversalMigrator.Storage;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;
using UniversalMigrator.Utilities.Monitor.Wpf;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;

[NotifyPropertyChanged]
internal sealed class RestoreProgressModel : DisplayClass, INotifyPropertyChanged, INotifyChildPropertyChanged
{
	/// <summary>
	/// Holds the same TableModel instances as Data, so a lookup by packet type finds the row shown
	/// in the list.
	/// </summary>
	private readonly Dictionary<Type, TableModel> Data_ByType = [];
	public ObservableCollection<TableModel> Data { get; } = [];
	public TimeWeightedAverage<long, double> Counts { get; } = new();

	public long Total { get; private set; } = 0;
	public bool IsRunning { get; private set; } = false;

	// The weaver implemented this event; nothing raises it here.
	public event PropertyChangedEventHandler? PropertyChanged;

	public void Start()
	{
		Data.Clear();
		Data_ByType.Clear();
		Counts.Clear();
		Total = 0;
		IsRunning = true;
	}

	public void Stop()
	{
		IsRunning = false;
	}

	public void Apply(MetricResult Result)
	{
		// This local shadows the property and sums only this result's successes; this.Total is the
		// running sum across rows.
		long Total = 0;

		foreach (var (Type, Item) in Result.Metrics)
		{
			// A type with no metrics gets no row until it first reports, but an existing row keeps
			// updating even when empty.
			if (Item.All.IsEmpty && !Data_ByType.ContainsKey(Type))
				continue;

			if (!Data_ByType.TryGetValue(Type, out var Model))
			{
				var Name = MigrationDbContextTables.GetTableNameForPacket(Type);
				Model = new TableModel() { Name = Name, };
				Data_ByType[Type] = Model;
				Data.Add(Model);
			}

			Model.Update(Item, Result.Till);
			Total += Item.Success.Count;
		}

		// Zero batches are added only once Counts has an average, so idle results before any
		// success add no samples.
		if (Total != 0 || Counts.HasAverage)
			Counts.Add(Result.Till, Total);

		long rTotal = 0;

		foreach (var Item in Data)
		{
			rTotal += Item.Data_Success_Metrics.Total;
		}

		this.Total = rTotal;
	}
}
