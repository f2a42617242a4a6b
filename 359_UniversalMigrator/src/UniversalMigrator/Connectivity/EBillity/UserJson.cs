namespace UniversalMigrator.Connectivity.EBillity
{
    /// <summary>
    /// The signed-in person, as the profile page's form shows it.
    /// </summary>
    public record UserJson : JsonRecord
    {
        public string? Email { get; init; }

        public string? FirstName { get; init; }

        public string? MiddleName { get; init; }

        public string? LastName { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Data.Add(Email);
        }
    }
}
