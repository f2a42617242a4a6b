namespace UniversalMigrator.Connectivity.Dordelio
{
    /// <summary>
    /// Represents a UserRoleCommand.
    /// </summary>
    public record UserRoleCommand : JsonCommandBase
    {
        /// <summary>
        /// Gets the Subject.
        /// </summary>
        /// <value>
        /// The value for Subject.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Subject { get; init; }

        /// <summary>
        /// Gets the Description.
        /// </summary>
        /// <value>
        /// The value for Description.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Description { get; init; }
        protected override global::System.Dynamic.ExpandoObject GetNextContent()
            => base.GetNextContent()
            .AddCustom(Subject, global::UniversalMigrator.Strings.Client_TitleField_Name)
            .AddCustom(Description, global::UniversalMigrator.Strings.Client_DescriptionField_Name);
        /// <summary>
        /// Initializes a new instance of the UserRoleCommand class.
        /// </summary>
        public UserRoleCommand()
        {
            this.Subject = default;
            this.Description = default;
        }
    }
}
