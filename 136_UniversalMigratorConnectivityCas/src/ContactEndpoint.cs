namespace UniversalMigrator.Connectivity.CasePeer
{
    /// <summary>
    /// The endpoint for querying contacts
    /// </summary>
    public class ContactEndpoint : QueryEndpoint<ContactJson, string>
    {

    }
}
