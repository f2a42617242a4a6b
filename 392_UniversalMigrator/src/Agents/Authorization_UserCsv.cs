namespace UniversalMigrator.Agents;

public partial record Authorization_UserCsv
    : AuthorizationAgentOptions
{
    /// <summary>
    /// Protected copy constructor is what a record's with-expression calls; it only forwards to the
    /// base copy.
    /// </summary>
    protected Authorization_UserCsv(Authorization_UserCsv original) : base(original) {}
    public Authorization_UserCsv() : base() { }
}
