/*
 * Holds the links from a case record to other items as nullable, init-only references, so each is
 * set once when the object is built and stays null when absent. Sixteen of them are single item
 * references, covering the client, type, status, contacts, staff roles, incident, team and office.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseJsonRelationships : JsonRecord
{
    public ItemIdReferenceJson<string>? CaseClient
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? CaseType
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? CaseStatus
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Primary_Contact
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? IntakeWorker
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Case_Assistant
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Case_Manager
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Lead_Attorney
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Lien_Negotiator
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Litigation_Assistant
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Litigation_Attorney
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Supervising_Attorney
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Accountant
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Incident
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Team
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? Office
    {
        get;
        init;
    }

    /// <summary>
    /// Case_Defendants is the only property typed as a list reference rather than an item
    /// reference.
    /// </summary>
    public ListIdReferenceJson<string>? Case_Defendants
    {
        get;
        init;
    }
}
