/*
 * Holds a case note's links as nullable references: the owning case, note type and creator as
 * single items, and the directed-to targets and note categories as lists.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseNoteJsonRelationships : JsonRecord
{
    public ItemIdReferenceJson<string>? Case
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? CaseNoteType
    {
        get;
        init;
    }

    public ItemIdReferenceJson<string>? CreatedBy
    {
        get;
        init;
    }

    public ListIdReferenceJson<string>? Directed_To
    {
        get;
        init;
    }

    public ListIdReferenceJson<string>? Note_Categories
    {
        get;
        init;
    }
}
