/*
 * Passes the logger and main window model to window extenders, and lets them hand a set of matters
 * to the model's action builder in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json.Serialization;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Common.IxroNo.Wpf
{
	public record MigrationWindowExtenderArgsBase
		: DisplayRecord
	{
		private readonly Framework.ILogger logger;
		public Framework.ILogger Logger { get => this.logger; }
		private readonly MainWindowModelBase baseModel;
		/// <summary>
		/// Virtual so the generic subclass can return its own typed model.
		/// </summary>
		public virtual MainWindowModelBase Model { get => this.baseModel; }
		public MigrationWindowExtenderArgsBase(Framework.ILogger Logger, MainWindowModelBase Model)
		{
			this.logger = Logger;
			this.baseModel = Model;
		}
		public void SetMatters(IEnumerable<MatterJsonView> UnsortedItems)
		{
			StringComparer comparer = StringComparer.InvariantCultureIgnoreCase;
			// Sorts by status, then practice area, attorney, client, display number and
			// description, ignoring case under the invariant culture; equal items keep their input
			// order because OrderBy is stable.
			ObservableCollection<MatterJsonView> collection = UnsortedItems.OrderBy(x => x.Matter_Status, comparer).ThenBy(x => x.PracticeArea_Name, comparer).ThenBy(x => x.ResponsibleAttorney_Name, comparer)
				.ThenBy(x => x.Client_Name, comparer).ThenBy(x => x.Matter_DisplayNumber, comparer).ThenBy(x => x.Matter_Description, comparer).ToObservableCollection();
			this.Model.ActionBuilder.SetMatters(collection);
			// An empty result still goes to the action builder, and only the log message changes.
			if (collection.Count > 0)
			{
				this.Logger.Information("Matters Loaded: {Matters} Matters", new object[]
				{
					collection.Count
				});
				return;
			}
			this.Logger.Warning("No matters loaded", Array.Empty<object>());
		}
	}
}
