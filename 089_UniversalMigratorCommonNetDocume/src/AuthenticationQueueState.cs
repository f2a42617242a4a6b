namespace UniversalMigrator.Common.NetDocuments;

public record AuthenticationQueueState : DisplayRecord
{
        /// <summary>
        /// Must equal an Application.Key so the callback can find its application.
        /// </summary>
        public string Key { get; init; }
        /// <summary>
        /// The random id of the sign-in this state was handed out with.
        /// </summary>
        public string Request { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
                return base.GetDebuggerDisplayBuilder(Builder)
                           .Data.Add(Key);
        }
}
