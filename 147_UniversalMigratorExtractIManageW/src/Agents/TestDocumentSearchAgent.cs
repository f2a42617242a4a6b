/*
 * Maps each document summary from a DocumentFileApiQuery into an UnmappedEntityPacket frame tagged
 * with the DocumentFilePacket table kind, but only while the test-code include is enabled.
 * GetItemsAsync supplies the query itself as the item source. ConvertItemAsync resolves the
 * operator, author and last user through the LibraryUsers cache before building each frame.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents
{
    internal class TestDocumentSearchAgent
        : Agent<DocumentFileSummaryJson,
                Include_Any>
    {
        public required Include_TestCode Include_TestCode { protected get; init; }

        public required DocumentFileApiQuery Cache { protected get; init; }
        public required LibraryUserApiCache_ById LibraryUsers { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileSummaryJson Input,
                                                                 QueryExtractorInputContext InputContext,
                                                                 AgentContext Context)
        {
            // A null result from DocumentIds.WithoutVersion throws before the include check, so it
            // fails even when no frame would be emitted.
            var Id = DocumentIds.WithoutVersion(Input.Id) ?? throw new InvalidOperationException();

            if (Include_TestCode.IsEnabled())
            {
                // Name and Extension are both required because Subject joins them with a space,
                // e.g. "Memo" and "docx" give "Memo docx".
                var Name = Input.Name ?? throw new InvalidOperationException();
                var Extension = Input.Extension ?? throw new InvalidOperationException();

                // Operator becomes Created.By, Author becomes OnBehalfOf and Last_User becomes
                // Updated.By, each passed through FixUserId with LibraryUsers. ReferenceCode is
                // the document number as text, and is empty when that number is null.
                var Frame1 = new Frame<UnmappedEntityPacket>
                {
                    Original = {
                        Id = Id,
                        Kind = MigrationDbContextTables.DocumentFilePacket,
                        ReferenceCode = $"{Input.Document_Number}",
                        Subject = Name + " " + Extension,
                        Created = {
                            At = Input.Create_Date,
                            By = PolymorphicIds.FromUser(AgentHelpers.FixUserId(Input.Operator, LibraryUsers)),
                            OnBehalfOf = PolymorphicIds.FromUser(AgentHelpers.FixUserId(Input.Author, LibraryUsers)),
                        },
                        Updated = {
                            At = Input.Edit_Date,
                            By = PolymorphicIds.FromUser(AgentHelpers.FixUserId(Input.Last_User, LibraryUsers)),
                        },
                    },
                    Source = {
                        Content = AgentHelpers.Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                };
                // At most one frame is yielded per summary, and none while the include is off.
                yield return Frame1.Create();
            }
        }

        /// <summary>
        /// The query object is returned as the item sequence, and Token is not used here.
        /// </summary>
        protected override IAsyncEnumerable<DocumentFileSummaryJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
