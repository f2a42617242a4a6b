namespace UniversalMigrator.Connectivity.DynamicsBase
{
    /// <inheritdoc />
    public record ConnectionBaseJsonLink
        : DisplayRecord
    {
        /// <summary>
        /// Gets the Json Id property.
        /// </summary>
        /// <example>1087A98342E090A2</example>
        public required string Id { get; init; }

        /// <summary>
        /// Gets the Json Type property.
        /// </summary>
        /// <example>Long</example>
        public required string Type { get; init; }

        /// <summary>
        /// Gets the Json Property property.
        /// </summary>
        /// <example>Dynamics_Version_Label</example>
        public required string Property { get; init; }

        /// <summary>
        /// Gets the Json Role_Id property.
        /// </summary>
        /// <example>1087A98342E090A2</example>
        public required string Role_Id { get; init; }

        /// <summary>
        /// Gets the Json Role_Type property.
        /// </summary>
        /// <example>Long</example>
        public required string Role_Type { get; init; }

        /// <summary>
        /// Gets the Json Role_Name property.
        /// </summary>
        /// <example>Dynamics_Database_Label</example>
        public required string Role_Name { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Only Id, Type and Role_Name appear in the debugger text; Property and the other Role
            // fields are left out, so two links can display alike.
            return
                base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Type.Add(Type).Postfix.Add(Role_Name);
        }
    }
}
