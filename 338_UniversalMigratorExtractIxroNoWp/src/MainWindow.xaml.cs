/*
 * Code-behind for the extraction window. It shows a matters grid whose columns and grouping follow
 * the action builder's Column_Exists flags, and the add button turns the chosen matters, the
 * destination and the filters into a QueueAction through the migration handler. A one-second
 * dispatcher timer polls the pending queue and runs the first action on the thread pool, pausing
 * polling until it finishes. Extenders passed to the constructor add controls to the project or
 * instructions tab. Once loaded, the window listens to the explorer control's internal view model
 * for folder changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using UniversalMigrator.Extract.IxroNo;
using UniversalMigrator.Wpf;
using Framework;
using Framework.Windows.Wpf;
using UniversalMigrator.Licensing;
using UniversalMigrator.Common.IxroNo.Wpf;

#nullable enable
#pragma warning disable IDE0060

namespace UniversalMigrator.Extract.IxroNo.Wpf;

public partial class MainWindow : RadRibbonWindow, IDataModelGet<MainWindowModel>
{
	public MainWindowModel DataModel => IDataModelExtensions.DataModel<MainWindowModel>(this);

	private readonly ILogger Logger;

	protected DispatcherTimer ProcessQueueTimer { get; }

	public MainWindow(Action<MainWindowModel>? Customizer, IEnumerable<IMigrationWindowExtender> Extenders, LogProvider? LogProvider, LicenseEngine? LicenseEngine)
	{
		// InitializeComponent has to come first, because the XAML creates the column fields,
		// lstMatters and txtLog used below.
		InitializeComponent();
		// The customizer runs before ApplyColumnVisibility, so any Column_Exists flags it changes
		// decide which columns are kept.
		Customizer?.Invoke(DataModel);
		ApplyColumnVisibility(DataModel.ActionBuilder);
		DataModel.License_Engine = LicenseEngine;

		ILogger? logger2 = LogProvider?.CreateLogger(GetType());
		// Log entries go to txtLog and are also aggregated with logger2, which is null when no
		// LogProvider was passed.
		Logger = RichTextBoxLogger.Create([txtLog])
			.Aggregate(logger2)
			.Build();

		// The group levels are ordered status, practice area, responsible attorney. A level whose
		// column flag is false becomes null and is dropped at the next step, so with practice area
		// absent the grid groups by status and then by attorney.
		List<ColumnGroupDescriptor> column_group_levels =
		[
			DataModel.ActionBuilder.Column_Exists_Matter_Status
				? new ColumnGroupDescriptor { Column = Column_Matter_Status }
				: null,
			DataModel.ActionBuilder.Column_Exists_PracticeArea_Name
				? new ColumnGroupDescriptor { Column = Column_PracticeArea_Name }
				: null,
			DataModel.ActionBuilder.Column_Exists_ResponsibleAttorney_Name
				? new ColumnGroupDescriptor { Column = Column_ResponsibleAttorney_Name }
				: null
		];

		List<ColumnGroupDescriptor> notNullColumns = column_group_levels.WhereIsNotNull().ToList();

		lstMatters.GroupDescriptors.Add(notNullColumns);

		Loaded += MainWindow_Loaded;

		// IsEnabled = true starts the timer right away, so queue polling begins during
		// construction, before the window has loaded.
		ProcessQueueTimer = new DispatcherTimer()
		{
			Interval = TimeSpan.FromSeconds(1),
			IsEnabled = true
		};

		ProcessQueueTimer.Tick += ProcessQueueTimer_Tick;

		// Extenders are set up last, so they get the customized model and the finished logger.
		InitializeExtenders(Logger, DataModel, Extenders);
	}

	/// <summary>
	/// Removes each listed grid column whose flag is false; columns left out of the dictionary are
	/// always kept. The removed columns are still referenced as fields, which is why the grouping
	/// in the constructor checks the same flags.
	/// </summary>
	private void ApplyColumnVisibility(ActionBuilderView ActionBuilder)
	{
		Dictionary<GridViewDataColumn, bool> columnVisibility = new()
		{
			{ Column_PracticeArea_Name, ActionBuilder.Column_Exists_PracticeArea_Name },
			{ Column_ResponsibleAttorney_Name, ActionBuilder.Column_Exists_ResponsibleAttorney_Name },
			{ Column_Client_DisplayNumber, ActionBuilder.Column_Exists_Client_DisplayNumber },
			{ Column_Client_Name, ActionBuilder.Column_Exists_Client_Name },
			{ Column_Matter_DisplayNumber, ActionBuilder.Column_Exists_Matter_DisplayNumber },
			{ Column_Matter_Name, ActionBuilder.Column_Exists_Matter_Name },
			{ Column_Matter_Description, ActionBuilder.Column_Exists_Matter_Description },
			{ Column_Matter_Status, ActionBuilder.Column_Exists_Matter_Status },
			{ Column_Location_Name, ActionBuilder.Column_Exists_Location_Name },
			{ Column_Location_Description, ActionBuilder.Column_Exists_Location_Description }
		};

		foreach (var (column, shouldExist) in columnVisibility)
		{
			if (!shouldExist)
			{
				lstMatters.Columns.Remove(column);
			}
		}
	}

	/// <summary>
	/// Works in two passes. The first builds each extender's control and logs and skips any
	/// extender that throws, so the remaining ones still load. The second places the controls by
	/// location, and a location other than the two tabs maps to null, so that control is not shown.
	/// </summary>
	private void InitializeExtenders(
		ILogger Logger,
		MainWindowModel DataModel,
		IEnumerable<IMigrationWindowExtender> Extenders)
	{
		MigrationWindowExtenderArgs args = new MigrationWindowExtenderArgs(Logger, this.DataModel);
		List<MigrationWindowExtenderInstance> _ExtenderInstances = new List<MigrationWindowExtenderInstance>();
		foreach (IMigrationWindowExtender extender in Extenders)
		{
			try
			{
				Control instance = extender.Constructor(args);

				MigrationWindowExtenderInstance _ExtenderInstance = new MigrationWindowExtenderInstance(extender.Location, instance);
				_ExtenderInstances.Add(_ExtenderInstance);
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		foreach (MigrationWindowExtenderInstance extenderInstance in _ExtenderInstances)
		{
			var collection = extenderInstance.Location switch
			{
				MigrationWindowExtenderLocation.Project_Tab => DataModel.Tab_Project_Items,
				MigrationWindowExtenderLocation.Instructions_Tab => DataModel.Tab_Instructions_Items,
				_ => default(ObservableCollection<object>)
			};
			collection?.Add(extenderInstance.Instance);
		}
	}

	/// <summary>
	/// Only the first pending item is considered, and only if it is a QueueActionBase; otherwise
	/// the tick does nothing. Stopping the timer keeps later ticks from starting a second action
	/// while this one is awaited. The timer restarts after both success and a logged failure.
	/// </summary>
	private async void ProcessQueueTimer_Tick(object? sender, EventArgs e)
	{
		QueueActionBase? currentActionObj = DataModel.Queue.ItemsPending.FirstOrDefault() as QueueActionBase;

		if (currentActionObj is QueueActionBase currentAction)
		{
			ProcessQueueTimer.Stop(); ;
			try
			{
				// InvokeAsync runs on a thread-pool task so the UI stays responsive, and the await
				// resumes through ContinueOnThisThread before the timer is restarted.
				await Task.Run(async () => await currentAction.InvokeAsync()).ContinueOnThisThread();
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
			ProcessQueueTimer.Start();
		}
	}

	private void MainWindow_Loaded(object? sender, RoutedEventArgs e)
	{
		e.Handled = true;

		ExplorerControl_Listen_For_Additional_Events();
	}

	/// <summary>
	/// Reflection reads the non-public InternalViewModel property. If it is missing or does not
	/// implement INotifyPropertyChanged, nothing is subscribed.
	/// </summary>
	private void ExplorerControl_Listen_For_Additional_Events()
	{
		try
		{
			// Telerik's ExplorerControl does not have a public event to indicate when the directory has changed, so we watch for the PropertyChanged events directly.
			// We also consider listening for the "DisplayedItems_CollectionChanged" event, but it's called for a variety of events, some of which we don't want to refresh the logic for.

			var internalViewModelInfo = ExplorerControl.GetType().GetProperty("InternalViewModel", BindingFlags.NonPublic | BindingFlags.Instance);
			var internalViewModel = internalViewModelInfo?.GetValue(ExplorerControl);

			if (internalViewModel is INotifyPropertyChanged viewModel)
			{
				// Unsubscribing before subscribing leaves exactly one handler even when Loaded
				// fires again for the same window.
				viewModel.PropertyChanged -= ExplorerControl_PropertyChanged;
				viewModel.PropertyChanged += ExplorerControl_PropertyChanged;
			}
		}
		catch (Exception ex2)
		{
			Logger.Error(ex2);
		}
	}

	private void ExplorerControl_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		// Capture only those property names relevent to folder selection.

		if (e.PropertyName == "CurrentParentDirectory")
		{
			ExplorerControl_CurrentParentDirectory_PropertyChanged(sender, e);
		}
	}

	private async void ExplorerControl_CurrentParentDirectory_PropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
	}

	/// <summary>
	/// Nothing is queued unless the destination is a non-blank existing directory, a migration
	/// handler is set, the sender is a RadButton and Matters is non-empty. Each failed check
	/// returns without any message.
	/// </summary>
	private void Queue_Pending_Add_Click(object? sender, RoutedEventArgs e)
	{
		static CopyFolderOptions CreateOptionsFromForm(MainWindowModel DataModel)
		{
			return new CopyFolderOptions()
			{
				Documents = DataModel.ActionBuilder.FileFilter.ToOptions(),
				Folders = DataModel.ActionBuilder.FolderFilter.ToOptions(),
			};
		}

		e.Handled = true;
		if (DataModel.ActionBuilder.Dest_Path is string dest && dest.IsNotBlank()
			&& Directory.Exists(dest))
		{
			if (DataModel.MigrationHandler is { } handler)
			{
				if (sender is RadButton btnQueue)
				{
					if (DataModel.ActionBuilder.Matters.Count > 0)
					{
						/* Source Matters */

						var sourceMatters = DataModel.ActionBuilder.Source_Matters.ToImmutableArray();

						/* Copy Folder Options */

						CopyFolderOptions options = CreateOptionsFromForm(DataModel);

						/* Context */

						QueueActionContext Context = new QueueActionContext(
							Logger,
							DataModel,
							Dispatcher
						);

						/* Action */

						QueueAction action = handler.Enqueue(sourceMatters, dest, options, Context);

						// Selects the queue tab and adds the action to the pending list, where the
						// timer picks it up on its next tick, about a second later.
						DataModel.Tab_Queue_IsSelected = true;
						DataModel.Queue.ItemsPending.Add(action);
					}
				}
			}
		}
	}

	private void Queue_InProgress_Cancel_Click(object? sender, RoutedEventArgs e)
	{
		e.Handled = true;

		// The cancel button's CommandParameter carries the QueueAction; any other sender or
		// parameter type is ignored.
		if (sender is ButtonBase ButtonBase && ButtonBase.CommandParameter is QueueAction action)
		{
			Logger.Warning("Cancelling Task...");
			action.Cancel();
		}
	}
}
