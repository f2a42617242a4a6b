/*
 * Sends notes that belong to contacts to the target system as object instances. The action-plan
 * filter keeps only note frames whose final parent is a contact packet. InjectItemAsync then maps
 * that parent to the contact's stored result. It builds a command with name, description and
 * contact link, and upserts it, returning the upsert's string result.
 */
using System;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.CenterBase.Agents;

class ContactNoteAgent : Agent<NotePacket, string, Include_ContactNote>
{
    /// <summary>
    /// Results recorded for contacts, used to turn a note's parent id into the contact value
    /// written into the note.
    /// </summary>
    public required Map_Id_To_Result<ContactPacket, string> ContactResults { protected get; init; }

    /// <summary>
    /// Cached note definition that supplies the object type id and the field keys for the command.
    /// </summary>
    public required NoteDefinitionApiCache Model { protected get; init; }

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<NotePacket>> DbSet
        )
    {
        // The base filter runs first; notes whose parent is not a contact are then dropped, so
        // this agent never sees them.
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x =>
                x.Final.Parent.Type ==
                MigrationDbContextTables.ContactPacket
                );
    }

    protected override async Task<string>
        InjectItemAsync(
            Frame<NotePacket> Input,
            ConcurrentInjectorAgent9Context Context
            )
    {
        // Needs both an API client and a known type id; if either is null, nothing is sent and the
        // method returns null.
        if (
            ApiClients.
                BestOrAny(Input) is { } ApiClient
            &&
            Model.ObjectDefinition_TypeId is
                { } ObjectDefinition_TypeId
           )
        {
            // Looks up the parent id in ContactResults, so the note links to the contact's stored
            // result rather than the source id.
            var ContactId =
                StorageAccess.
                    GetOrThrow(Input,
                        ContactResults,
                        x => x.Final.Parent.Id,
                        x => x.Final.Parent.Id
                        );

            var Command =
                new CommandBuilder {
                    { Model.
                        Field_Name,
                      Input.
                        Final.
                        Subject_Computed()
                    },
                    { Model.
                        Field_Description,
                      Input.
                        Final.
                        Description_Computed()
                    },
                    { Model.Field_ContactId,
                      ContactId
                    },
                }.
                    WithMeta(Model,
                        Input
                        );

            // Upserts under the definition's type id, keyed by the frame's Result.Id.
            return await ApiClient.
                ObjectInstances.
                UpsertAsync(ObjectDefinition_TypeId,
                    Input.
                        Result.
                        Id,
                    Command
                    ).
                DefaultAwait();
        }

        return default;
    }
}
