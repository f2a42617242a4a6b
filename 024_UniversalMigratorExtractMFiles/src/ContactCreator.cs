/*
 * Turns one M-Files object into a single contact frame. Create decides from the object's type
 * whether the subject is a company name or a person's name that must be split into prefix, first,
 * middle, last and suffix. It then fills a ContactPacket with those parts, the status, id,
 * reference code, audit stamps and source content, and builds the frame through CreateIfValid.
 * Because Create is an iterator, none of this runs, Company.Value included, until its sequence is
 * enumerated.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

internal class ContactCreator : BaseCreator
{
    public required CompanyObjectDefinitionApiCache Company { protected get; init; }

    /// <summary>
    /// An object of the organization type is a company and keeps its name whole; any other contact's
    /// name is parsed into its kind and parts.
    /// </summary>
    public IEnumerable<Frame> Create(string MyId, string MyType, ImmutableDictionary<long, object?> Properties, ObjectJson Input, PacketStatus Status, string? ReferenceCode, string Subject, DateTimeOffset? Created_At, DateTimeOffset? Updated_At, DateTimeOffset? Deleted_At, string? Created_By, string? Updated_By, string? Deleted_By, string Source_Content)
    {
        ContactPacketKind Kind = ContactPacketKind.Company;
        string Prefix = string.Empty, First = string.Empty, Middle = string.Empty, Last = string.Empty, Suffix = string.Empty;

        // Company stays the kind only when the version's type id equals the cached company type's
        // id. A missing version or type id, or a cache without a value, makes the comparison fail,
        // so the subject is parsed as a name.
        if (Input.Version?.TypeId is not long TypeId || TypeId != Company.Value?.Id)
        {
            ContactPacket.ParseName(Subject, out Kind, out Prefix, out First, out Middle, out Last, out Suffix);
        }

        var Result = new Frame<ContactPacket>
        {
            Original =
            {
                Status = Status,
                Id = MyId,
                ReferenceCode = ReferenceCode ?? string.Empty,
                Kind = Kind,
                FullName = Subject,
                Prefix = Prefix,
                FirstName = First,
                MiddleName = Middle,
                LastName = Last,
                Suffix = Suffix,
                Created =
                {
                    At = Created_At,
                    By = PolymorphicIds.FromUser(Created_By),
                },
                Updated =
                {
                    At = Updated_At,
                    By = PolymorphicIds.FromUser(Updated_By),
                },
                Deleted =
                {
                    At = Deleted_At,
                    By = PolymorphicIds.FromUser(Deleted_By),
                },
            },
            Source =
            {
                Content = Source_Content,
            },
        }.CreateIfValid();

        // The sequence always holds exactly this one frame.
        yield return Result;
    }
}
