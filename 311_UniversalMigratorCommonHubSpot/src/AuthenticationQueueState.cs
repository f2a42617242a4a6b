namespace UniversalMigrator.Common.HubSpot {
    /// <summary>
    /// State carried through the OAuth round trip: the application key and the random id of the
    /// login.
    /// </summary>
    public record AuthenticationQueueState : global::System.DisplayRecord {
        public string Key { get; init; }
        /// <summary>
        /// The random id of the login this state was handed out with.
        /// </summary>
        public string Request { get; init; }
        /// <summary>
        /// Adds the key to the debugger display so the pending login can be told apart.
        /// </summary>
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Key);
        public override string ToString() {
            global::System.Text.StringBuilder Builder = new();
            Builder.Append(@"AuthenticationQueueState");
            Builder.Append(@" { ");
            if (PrintMembers(Builder)) {
                Builder.Append(@" ");
            }
            Builder.Append('}');
            return Builder.ToString();
        }
        /// <summary>
        /// Joins base members with a comma first, giving output such as "AuthenticationQueueState {
        /// Key = abc }".
        /// </summary>
        protected override bool PrintMembers(global::System.Text.StringBuilder builder) {
            if (base.PrintMembers(builder)) {
                builder.Append(@", ");
            }
            builder.Append(@"Key");
            builder.Append(@" = ");
            builder.Append(Key);
            return true;
        }
        /// <summary>
        /// Mixes the key into the base hash, so records with equal keys hash alike.
        /// </summary>
        public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Key))) ;
    }
}
