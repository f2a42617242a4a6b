// Not in the repository: the queue item and its context of the IxroNo export window, written from
// their callers (the window queues what a handler's Enqueue gives and cancels it) on the shared
// queue bases of UniversalMigrator.Common.IxroNo.Wpf.
using System.Windows.Threading;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Wpf;

/// <summary>
/// What a queued action of this window runs with: the logger, the window's model and its
/// dispatcher.
/// </summary>
public record QueueActionContext : QueueActionContextBase<MainWindowModel>
{
	public QueueActionContext(Framework.ILogger Logger, MainWindowModel Model, Dispatcher Dispatcher) : base(Logger, Model, Dispatcher)
	{
	}
}

/// <summary>
/// A job that a migration handler queues in this window.
/// </summary>
public abstract record QueueAction : QueueActionBase<QueueActionContext>
{
	protected QueueAction(QueueActionContext Context) : base(Context)
	{
	}
}
