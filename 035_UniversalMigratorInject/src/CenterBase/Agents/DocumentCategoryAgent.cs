/*
 * Sends document categories to the target system as object instances. When an API client and the
 * cached definition's type id are both available, it builds a command from the computed subject,
 * adds metadata and marks it active. It then upserts the command and returns the upsert's string
 * result, or null otherwise.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.CenterBase.Agents;

class DocumentCategoryAgent :
    Agent<DocumentCategoryPacket, string, Include_DocumentCategory>
{
    /// <summary>
    /// Supplies the type id and field keys; the type id is nullable and is checked before use.
    /// </summary>
    public required DocumentCodeDefinitionApiCache Model { protected get; init; }

    public required DocumentCodeInstanceApiCache Cache { protected get; init; }

    protected override async Task<string> InjectItemAsync(
        Frame<DocumentCategoryPacket> Input,
        ConcurrentInjectorAgent9Context Context
        )
    {
        // Stays null when no client or type id is available, and that null is then returned.
        var Output =
            default( string );

        var ApiClient =
            ApiClients.
                BestOrAny(Input);

        if (ApiClient != null && Model.ObjectDefinition_TypeId != null)
        {
            // WithMeta and IsActive extend the same builder, so every category sent is flagged
            // active.
            var Command =
                new CommandBuilder {
                    { Model.
                        Field_Name,
                      Input.
                        Final.
                        Subject_Computed()
                    },
                }.
                    WithMeta(Model,
                        Input
                        ).
                    IsActive(
                        Model,
                        true
                        );

            // Value is read only after the null check above; the upsert is keyed by the frame's
            // Result.Id.
            Output =
                await ApiClient.
                    ObjectInstances.
                    UpsertAsync(Model.
                        ObjectDefinition_TypeId.
                        Value,
                        Input.
                            Result.
                            Id,
                        Command
                        ).
                    DefaultAwait();
        }

        return Output;
    }
}
