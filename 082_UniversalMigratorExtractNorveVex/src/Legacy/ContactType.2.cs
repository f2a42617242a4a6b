namespace UniversalMigrator.Extract.NorveVex.Legacy
{
    /// <summary>
    /// Implicit numbering from 0; inserting or reordering members shifts every stored code.
    /// </summary>
    internal enum ContactType
    {
        Unknown,
        Admin,
        Attorney,
        Contact,
        CorpUser,
        Employer,
        FormsAccess,
        Paralegal,
        SuperUser
    }
}
