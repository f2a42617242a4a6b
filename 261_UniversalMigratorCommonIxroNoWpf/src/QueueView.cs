/*
 * Holds a queue's state for a WPF view: one status value from which all the Is and Can flags are
 * derived, four collections that sort queue actions by progress, and a thread count chosen from a
 * fixed list.
 */
using System.Collections.ObjectModel;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Common.IxroNo.Wpf;

[NotifyPropertyChanged]
public class QueueView
{
    protected MainWindowModelBase MainWindowModel { get; private set; }

    public QueueStatus Status { get; set; }

    public bool IsStopped => Status == QueueStatus.Stopped;

    public bool IsStarting => Status == QueueStatus.Starting;

    public bool IsStarted => Status == QueueStatus.Started;

    public bool IsStopRequested => Status == QueueStatus.StopRequested;

    public bool IsStopping => Status == QueueStatus.Stopping;

    /// <summary>
    /// Starting and stopping are only offered from a settled state; while Starting, StopRequested
    /// or Stopping, both CanStart and CanStop are false.
    /// </summary>
    public bool CanStart => IsStopped;

    public bool CanStop => IsStarted;

    public ObservableCollection<QueueActionBase> ItemsPending { get; private set; } = new();

    public ObservableCollection<QueueActionBase> ItemsInProgress { get; private set; } = new();

    public ObservableCollection<QueueActionBase> ItemsFailed { get; private set; } = new();

    public ObservableCollection<QueueActionBase> ItemsComplete { get; private set; } = new();

    /// <summary>
    /// The default of 8 is one of the choices in AvailableThreads.
    /// </summary>
    public long Threads { get; set; } = 8;

    public ObservableCollection<long> AvailableThreads { get; private set; } = new();

    public QueueView(MainWindowModelBase MainWindowModel)
    {
        this.MainWindowModel = MainWindowModel;

        // Adds 1 through 32 inclusive, 32 entries in all.
        for (int i = 1; i <= 32; i++)
            AvailableThreads.Add(i);
    }
}
