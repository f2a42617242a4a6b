namespace UniversalMigrator.Connectivity.Dordelio
{
    /// <summary>
    /// Represents a TaskEntryCommand.
    /// </summary>
    public record TaskEntryCommand : JsonCommandBase
    {
        /// <summary>
        /// Gets the ParentType.
        /// </summary>
        /// <value>
        /// The value for ParentType.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> ParentType { get; init; }

        /// <summary>
        /// Gets the Title.
        /// </summary>
        /// <value>
        /// The value for Title.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Title { get; init; }

        /// <summary>
        /// Gets the Description.
        /// </summary>
        /// <value>
        /// The value for Description.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Description { get; init; }

        /// <summary>
        /// Gets the Status.
        /// </summary>
        /// <value>
        /// The value for Status.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Status { get; init; }
        protected override global::System.Dynamic.ExpandoObject GetNextContent()
            => base.GetNextContent()
            .AddCustom(ParentType, global::UniversalMigrator.Strings.Dordelio_ParentTypeField_Name)
            .AddCustom(Title, global::UniversalMigrator.Strings.Client_TitleField_Name)
            .AddCustom(Description, global::UniversalMigrator.Strings.Client_DescriptionField_Name)
            .AddCustom(Status, global::UniversalMigrator.Strings.Client_StatusField_Name);
        /// <summary>
        /// Initializes a new instance of the TaskEntryCommand class.
        /// </summary>
        public TaskEntryCommand()
        {
            this.ParentType = default;
            this.Title = default;
            this.Description = default;
            this.Status = default;
        }
    }
}
