namespace UniversalMigrator.Connectivity.Dordelio
{
    /// <summary>
    /// Represents a UserCommand.
    /// </summary>
    public record UserCommand : JsonCommandBase
    {
        /// <summary>
        /// Gets the Name.
        /// </summary>
        /// <value>
        /// The value for Name.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Name { get; init; }

        /// <summary>
        /// Gets the UserName.
        /// </summary>
        /// <value>
        /// The value for UserName.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> UserName { get; init; }

        /// <summary>
        /// Gets the Email.
        /// </summary>
        /// <value>
        /// The value for Email.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Email { get; init; }

        /// <summary>
        /// Gets the Role.
        /// </summary>
        /// <value>
        /// The value for Role.
        /// </value>
        public global::System.Text.Json.Optional<global::System.String> Role { get; init; }
        protected override global::System.Dynamic.ExpandoObject GetNextContent()
        {
            var fields = global::UniversalMigrator.Connectivity.Dordelio.JsonFields.UserJson;
            return base.GetNextContent()
                .AddCustom(this.Name, fields, global::UniversalMigrator.Strings.Dordelio_Users_Name_Field_Name)
                .AddCustom(this.UserName, fields, global::UniversalMigrator.Strings.Dordelio_Users_Username_Field_Name)
                .AddCustom(this.Email, fields, global::UniversalMigrator.Strings.Dordelio_Users_Email_Field_Name)
                .AddCustom(this.Role, global::UniversalMigrator.Strings.Dordelio_Users_Role_Field_Name);
        }
        /// <summary>
        /// Initializes a new instance of the UserCommand class.
        /// </summary>
        public UserCommand()
        {
            this.Name = default;
            this.UserName = default;
            this.Email = default;
            this.Role = default;
        }
    }
}
