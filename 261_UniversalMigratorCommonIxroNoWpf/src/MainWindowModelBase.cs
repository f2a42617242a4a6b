/*
 * Holds main-window state: tab selection flags, a project-loading flag and its inverse, two item
 * lists readable as one sequence, and a queue view and action builder built from this model.
 */
using PostSharp.Patterns.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Common.IxroNo.Wpf;

[NotifyPropertyChanged]
public abstract class MainWindowModelBase : MigrationDataModel
{
	public QueueView Queue { get; }
	public ActionBuilderBase ActionBuilder { get; }
	/// <summary>
	/// The queue and the action builder come from the overridable factories below.
	/// </summary>
	protected MainWindowModelBase()
	{
		// These virtual calls run any override before a derived constructor body, so overrides
		// must not use state set there.
		Queue = CreateQueueView();
		ActionBuilder = CreateActionBuilder();
	}
	protected virtual QueueView CreateQueueView()
	{
		return new QueueView(this);
	}
	protected virtual ActionBuilderBase CreateActionBuilder()
	{
		return new ActionBuilderBase(this);
	}
	public bool Tab_Project_IsSelected { get; set; }
	public bool Tab_Migration_IsSelected { get; set; }
	public bool Tab_Help_IsSelected { get; set; }
	public bool Tab_Instructions_IsSelected { get; set; }
	public bool Tab_Queue_IsSelected { get; set; }
	public bool Project_CanLoad { get { return !Project_IsLoading; } }
	public bool Project_IsLoading { get; set; }
	public ObservableCollection<object> Tab_Project_Items { get; } = new();
	public ObservableCollection<object> Tab_Instructions_Items { get; } = new();
	public IEnumerable<object> Tab_Items()
	{
		// Lazy: each enumeration yields project items, then instruction items, as they are at that
		// moment.
		return new[] { Tab_Project_Items, Tab_Instructions_Items }.SelectMany(xs => xs);
	}
}
