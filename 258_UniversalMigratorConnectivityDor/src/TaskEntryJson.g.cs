namespace UniversalMigrator.Connectivity.Dordelio
{
    /// <summary>
    /// Provides constants for ParentType.
    /// </summary>
    public static class TaskEntryJsonParentTypes
    {
        /// <summary>
        /// Gets the Matter.
        /// </summary>
        /// <value>
        /// The value for Matter.
        /// </value>
        public static global::System.String Matter { get; } = "Matter";
    }
    /// <summary>
    /// Represents a TaskEntryJson.
    /// </summary>
    public record TaskEntryJson : JsonBase, global::System.Data.IHasId<string>, global::System.Data.IHasId, IHasParentId
    {
        /// <summary>
        /// Gets the TaskId.
        /// </summary>
        /// <value>
        /// The value for TaskId.
        /// </value>
        public required global::System.String TaskId { get; init; }

        /// <summary>
        /// Gets the ParentId.
        /// </summary>
        /// <value>
        /// The value for ParentId.
        /// </value>
        public required global::System.String ParentId { get; init; }

        /// <summary>
        /// Gets the ParentType.
        /// </summary>
        /// <value>
        /// The value for ParentType.
        /// </value>
        public required global::System.String ParentType { get; init; }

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
        /// Gets the Status.
        /// </summary>
        /// <value>
        /// The value for Status.
        /// </value>
        public required global::System.String Status { get; init; }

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
        global::System.String global::System.Data.IHasId<global::System.String>.Id => this.TaskId;
        global::System.String global::System.Data.IHasId.Id => this.TaskId;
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
