/*
 * Turns each questionnaire output record into document packets, one set for each parent record it
 * belongs to. Items come straight from the injected query. For each item the agent works out its
 * parents, then may emit a JSON document file frame and, separately, a latest-version frame whose
 * content is downloaded to a cache path. Two include switches decide which of these frames are
 * produced.
 */
using System.Runtime;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class QuestionnaireOutputAgent : Agent<QuestionnaireOutputJson,
    Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required QuestionnaireOutputApiQuery       Cache                   { protected get; init; }
    /// <summary>
    /// Questionnaire definitions keyed by Id; they are read only to name the emitted file.
    /// </summary>
    public     required QuestionnaireApiCache Types { protected get; init; }

    /// <summary>
    /// Maps the intake and matter ids to (ParentId, ParentType) pairs.
    /// </summary>
    public required TableNameResolver TableNames { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(QuestionnaireOutputJson       Input,
        QueryExtractorInputContext                       InputContext, ApiClient ApiClient)
    {
        var json     = Input;
        // An item with no Id throws instead of being skipped.
        var parentId = json.Id ?? throw new();

        // Both the intake and the matter id are offered. Each pair returned gets its own file and
        // version frames, so one output linked to two parents is emitted twice.
        var types = TableNames.GetParents([
                json.seltalio_pm__Intake__c, json.seltalio_pm__Matter__c!
            ]);

        var packetStatus = GetPacketStatus(json);

        foreach (var (
                     ParentId,
                     ParentType
                 ) in types)
        {
            // Builds the packet id from this output's id and the parent's id. The file frame and
            // the version frame for this parent share it, and the version's DocumentFile.Id points
            // at it.
            var id = Frame.AggregateId(parentId, ParentId);

            if (Include_DocumentFile.IsEnabled())
            {
                // Uses the questionnaire's Name when the lookup finds one that isn't blank,
                // otherwise "Questionnaire". With no match, the file becomes Questionnaire.json in
                // the questionnaires folder.
                var metaName =
                    new[] { Types.ById.TryGetValue(json.seltalio_pm__Questionnaire__c)?.Name, "Questionnaire" }
                       .WhereIsNotBlank()
                       .Coalesce();

                var name       = metaName;
                var extension  = ".json";
                var folderName = FolderNames.JoinFolderName("questionnaires");

                yield return new Frame<DocumentFilePacket>
                              {
                                  Original =
                                  {
                                      Status = packetStatus,
                                          Id = id,

                                      Folder =
                                      {
                                          RelativePath = folderName
                                      },

                                      File =
                                      {
                                          Name      = name,
                                          Extension = extension
                                      },

                                      Parent = PolymorphicIds.From(ParentId, ParentType)
                                  },

                                  Source =
                                  {
                                      Content  = Serialize(json),
                                      View_Url = GetViewUrl(json)
                                  }
                              }.WithMeta(json)
                             .Create();
            }

            // The version step runs on its own switch, so a file frame can be emitted with no
            // version, or a version with no file frame.
            if (!Include_DocumentFileVersion_Latest.IsEnabled()) continue;

            var filePath = GetCachePath(Include_DocumentContent, json);

            Exception? ex;

            // The record's created and modified dates are handed to the comparer together with the
            // cache path. The download is then run through AcquireAsync.
            var cache = new DocumentFileComparer
                        {
                            FullPath   = filePath,
                            Created_At = json.CreatedDate,
                            Updated_At = json.LastModifiedDate
                        };

            // A failure comes back as the returned exception rather than being thrown. The
            // download is given the default token.
            ex = await cache.AcquireAsync(() => DownloadAsync(Input, default)).DefaultAwait();

            // Error frames are yielded first, and the version frame still follows, marked by
            // WithStatus with the same exception.
            foreach (var error in Frame.FromExceptions(ex, id, MigrationDbContextTables.DocumentFileVersionPacket)!)
                yield return error;

            yield return new Frame<DocumentFileVersionPacket>
                          {
                              Original =
                              {
                                  Status = packetStatus,
                                  Id     = id,

                                  Content =
                                  {
                                      FromPath = filePath
                                  },

                                  DocumentFile =
                                  {
                                      Id = id
                                  }
                              }
                          }.WithMeta(json)
                           .Create()
                           .WithStatus(ex);
        }
    }

    /// <inheritdoc />
    protected override IAsyncEnumerable<QuestionnaireOutputJson> GetItemsAsync(CancellationToken Token)
    {
        // The query object is itself the item stream. The token is not passed on.
        return Cache;
    }
}
