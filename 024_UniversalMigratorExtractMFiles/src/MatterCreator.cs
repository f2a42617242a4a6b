/*
 * Builds one matter frame for an object by mixing caller-supplied values with values read from its
 * property dictionary. Status, Id, Subject, audit timestamps, user ids and source content come
 * straight from the arguments. Reference code, description, dates, client and practice area are
 * looked up in Properties through the definition ids of the injected properties.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

internal class MatterCreator : BaseCreator
{
    /// <summary>
    /// Each injected property's Value Id names the Properties entry to read. A null Value leads to
    /// a null id for that lookup.
    /// </summary>
    public required Property_Case_PracticeArea Property_Case_PracticeArea { protected get; init; }
    
    public required Property_Case_Client Property_Case_Client { protected get; init; }
    
    public required Property_Case_Number Property_Case_Number { protected get; init; }
    
    public required Property_Case_Description Property_Case_Description { protected get; init; }
    
    public required Property_Case_DateClosed Property_Case_DateClosed { protected get; init; }
    
    public required Property_Case_DateOpened Property_Case_DateOpened { protected get; init; }

    /// <summary>
    /// Being an iterator, the body runs only when the result is enumerated, and then yields exactly
    /// one item.
    /// </summary>
    public IEnumerable<Frame> Create(string MyId, string MyType, System.Collections.Immutable.ImmutableDictionary<long, object?> Properties, ObjectJson Input, PacketStatus Status, string? ReferenceCode, string Subject, DateTimeOffset? Created_At, DateTimeOffset? Updated_At, DateTimeOffset? Deleted_At, string? Created_By, string? Updated_By, string? Deleted_By, string Source_Content)
    {
        var Result = new Frame<MatterPacket>
        {
            Original =
            {
                Status = Status,
                Id = MyId,
                ReferenceCode = GetStringValue(Property_Case_Number.Value?.Id, Properties),
                Subject = Subject,
                Description = GetStringValue(Property_Case_Description.Value?.Id, Properties),
                Date_Closed = GetDateValue(Property_Case_DateClosed.Value?.Id, Properties),
                Date_Opened = GetDateValue(Property_Case_DateOpened.Value?.Id, Properties),
                ClientContact = { Id = GetLookupValue(Property_Case_Client.Value?.Id, Properties) },
                PracticeArea = { Id = GetLookupValue(Property_Case_PracticeArea.Value?.Id, Properties) },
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
        
        // The single result is yielded as CreateIfValid returns it.
        yield return Result;
    }
}
