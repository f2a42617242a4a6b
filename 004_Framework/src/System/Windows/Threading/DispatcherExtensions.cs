namespace System.Windows.Threading
{
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Runs the asynchronous action on the dispatcher's thread and completes when the task it
        /// returns completes (not merely when it has started), passing on its failure.
        /// </summary>
        public static Task InvokeTaskAsync(this Dispatcher This, Func<Task> Action) => This.InvokeAsync(Action).Task.Unwrap();
    }
}
