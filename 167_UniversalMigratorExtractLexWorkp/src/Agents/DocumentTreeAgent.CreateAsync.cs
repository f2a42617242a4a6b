/*
 * Two CreateAsync overloads start a document-tree extraction as an async stream of contexts. One
 * lists a matter's root email folders and the other lists the firm document library. In each, a
 * failed fetch is caught and passed into the stream rather than thrown. Each overload yields an
 * error-bearing context, then a context carrying the fetched content. It then streams every item
 * the folder extractor produces for a child context that has its parent id and type set. Only the
 * email overload also yields that child context itself.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Claims;
using UniversalMigrator.Context;
using UniversalMigrator.Data;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords.Matter;
namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    public async IAsyncEnumerable<DocumentTreeContext> CreateAsync(
        DocumentTreeContext Context,
        ApiClient ApiClient,
        MatterJson Input,
        CancellationToken Token = default)
    {
        {
            // Email folders of the matter
            EmailFolderDataJson? Content = null;
            Exception? Exception = null;
            try
            {
                // If this call throws, Content stays null and the null is still passed on with the
                // null-forgiving operator.
                Content = await ApiClient.EmailFolder.ListMatterRootAsync(Input.Id, Token).DefaultAwait();
            }
            catch (Exception ex)
            {
                // The failure is kept, not rethrown, so the caller sees it through WithError and
                // extraction of this branch still goes on.
                ex.Ignore();
                Exception = ex;
            }

            yield return Context
                .WithError(Exception);

            yield return Context with
            {
                Content = Content ?? null!,
            };

            // Email items are placed under the matter's packet, in a folder path extended by the
            // Emails folder.
            var EmailContext = Context with
            {
                FolderPath = Context.FolderPath.Add(MatterPacketFolders.Emails),
                DocumentContent_Parent_Id = GetMatterId(Input.Id),
                DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket,
            };

            yield return EmailContext with
            {
                Content = Content ?? null!,
            };
#pragma warning disable CA2007
            await foreach (var EmailFolderItem in ExtractEmailFolderItemsAsync(EmailContext, ApiClient, Content, Token).DefaultAwait())
            {
                yield return EmailFolderItem;
            }
#pragma warning restore CA2007
        }
    }

    public async IAsyncEnumerable<DocumentTreeContext> CreateAsync(
        DocumentTreeContext Context,
        ApiClient ApiClient,
        CancellationToken Token = default)
    {
        {
            // Firm document library
            DocumentFolderDataJson? Content = null;
            Exception? Exception = null;
            try
            {
                // The firm library is fetched only when the matter filter includes the
                // firm-documents virtual record. Otherwise Content stays null with no error
                // recorded.
                var MatterFirmDocuments = this.MatterFilter.IsIdIncluded(VirtualRecords.Matter.FirmDocuments.Id);
                if (MatterFirmDocuments)
                {
                    Content = await ApiClient.DocumentFolder.ListFirmRootAsync(Token).DefaultAwait();
                }
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Exception = ex;
            }

            yield return Context
                .WithError(Exception);

            yield return Context with
            {
                Content = Content ?? null!
            };

            // Unlike the email branch, the folder path is left unchanged. Items hang under the
            // firm-documents virtual record, and this context is not yielded itself.
            var DocumentContext = Context with
            {
                DocumentContent_Parent_Id = VirtualRecords.Matter.FirmDocuments.Id,
                DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket,
            };
#pragma warning disable CA2007
            await foreach (var DocumentFolderItem in ExtractDocumentFolderItemsAsync(DocumentContext, ApiClient, Content, Token).DefaultAwait())
            {
                yield return DocumentFolderItem;
            }
#pragma warning restore CA2007
        }
    }
}
