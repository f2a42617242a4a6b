#pragma warning disable 1591

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf
{
    using global::PostSharp.Patterns.Model;

    [NotifyPropertyChanged]
    public class RowModelBase : System.DisplayClass
    {
        public required TableModel Table { get; init; }

        public required string Id { get; init; }

        public required string Task_Log { get; init; }
    }
}
#pragma warning restore 1591
