/*
 * Bundles the dispatcher, logger and window model that a queued action works with, and the generic
 * record also exposes the model under its concrete type.
 */
using static UniversalMigrator.Wpf.MainWindow;
using Framework;
using System.Windows.Threading;

namespace UniversalMigrator.Common.IxroNo.Wpf;

public abstract record QueueActionContextBase : DisplayRecord
{
    public Dispatcher Dispatcher { get; init; }

    public ILogger Logger { get; init; }

    public virtual MainWindowModelBase Model { get; init; }


    protected QueueActionContextBase(MainWindowModelBase Model, ILogger Logger, Dispatcher Dispatcher)
    {
        this.Model = Model;
        this.Logger = Logger;
        this.Dispatcher = Dispatcher;
    }
}

public record QueueActionContextBase<TModel> : QueueActionContextBase where TModel : MainWindowModelBase
{
    /// <summary>
    /// Hides the base Model instead of overriding it, so both constructors assign the same instance
    /// and either view returns it.
    /// </summary>
    public new TModel Model { get; init; }

    public QueueActionContextBase(ILogger Logger, TModel Model, Dispatcher Dispatcher) : base(Model, Logger, Dispatcher)
    {
        this.Model = Model;
    }
}
