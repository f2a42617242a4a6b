namespace UniversalMigrator.Connectivity.Dordelio
{
    /// <summary>
    /// Represents a UserJson.
    /// </summary>
    public record UserJson : JsonBase, global::System.Data.IHasId<string>, global::System.Data.IHasId, IHasAttributes
    {
        /// <summary>
        /// Gets the UserName.
        /// </summary>
        /// <value>
        /// The value for UserName.
        /// </value>
        public required global::System.String UserName { get; init; }

        /// <summary>
        /// Gets the Attributes.
        /// </summary>
        /// <value>
        /// The value for Attributes.
        /// </value>
        public required global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<AttributeJson>> Attributes { get; init; }

        /// <summary>
        /// Gets the UserCreateDate.
        /// </summary>
        /// <value>
        /// The value for UserCreateDate.
        /// </value>
        public required global::System.DateTimeOffset UserCreateDate { get; init; }

        /// <summary>
        /// Gets the UserLastModifiedDate.
        /// </summary>
        /// <value>
        /// The value for UserLastModifiedDate.
        /// </value>
        public required global::System.DateTimeOffset UserLastModifiedDate { get; init; }

        /// <summary>
        /// Gets the Enabled.
        /// </summary>
        /// <value>
        /// The value for Enabled.
        /// </value>
        public required global::System.Boolean Enabled { get; init; }

        /// <summary>
        /// Gets the UserStatus.
        /// </summary>
        /// <value>
        /// The value for UserStatus.
        /// </value>
        public required UserJsonStatus UserStatus { get; init; }

        /// <summary>
        /// Gets the IHasId.Id.
        /// </summary>
        /// <value>
        /// The IHasId.Id.
        /// </value>
        global::System.String global::System.Data.IHasId<global::System.String>.Id => this.UserName;
        global::System.String global::System.Data.IHasId.Id => this.UserName;
        /// <summary>
        /// Gets the DisplayBuilder for the debugger display.
        /// </summary>
        /// <param name="Builder">
        /// The builder.
        /// </param>
        /// <returns>
        /// The display builder.
        /// </returns>
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Status.Add(UserStatus).Data.Add(this.UserName);
    }
}
