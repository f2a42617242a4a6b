namespace UniversalMigrator.Connectivity.Dordelio
{
    /// <summary>
    /// Represents a UserRoleJson.
    /// </summary>
    public record UserRoleJson : JsonBase, global::System.Data.IHasId<string>, global::System.Data.IHasId
    {
        /// <summary>
        /// Gets the RoleId.
        /// </summary>
        /// <value>
        /// The value for RoleId.
        /// </value>
        public required global::System.String RoleId { get; init; }

        /// <summary>
        /// Gets the Title.
        /// </summary>
        /// <value>
        /// The value for Title.
        /// </value>
        public required global::System.String Title { get; init; }

        /// <summary>
        /// Gets the Description.
        /// </summary>
        /// <value>
        /// The value for Description.
        /// </value>
        public required global::System.String Description { get; init; }

        /// <summary>
        /// Gets the DateCreated.
        /// </summary>
        /// <value>
        /// The value for DateCreated.
        /// </value>
        public required global::System.DateTimeOffset DateCreated { get; init; }

        /// <summary>
        /// Gets the DateModified.
        /// </summary>
        /// <value>
        /// The value for DateModified.
        /// </value>
        public required global::System.DateTimeOffset DateModified { get; init; }

        /// <summary>
        /// Gets the IHasId.Id.
        /// </summary>
        /// <value>
        /// The IHasId.Id.
        /// </value>
        global::System.String global::System.Data.IHasId<global::System.String>.Id => this.RoleId;
        global::System.String global::System.Data.IHasId.Id => this.RoleId;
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
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Title);
    }
}
