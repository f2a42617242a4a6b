/*
 * Fetches the comments of one document, either page by page or one comment by id. Every comment
 * returned is stamped with the ParentId of this endpoint, because the responses are tied back to
 * the document that was asked for. Paged reads go to the document path with filter parameters.
 * Single reads append "/comments/{id}". Both results pass through Customize before they reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public class DocumentCommentEndpoint : PageEndpoint<string, DocumentCommentJson>
    {
        public required string ParentId { get; init; }

        /// <summary>
        /// For ParentId "abc" this gives "/pubapi/v2/documents/abc". A null ParentId concatenates
        /// as an empty string.
        /// </summary>
        protected string Endpoint()
        {
            return "/pubapi/v2/documents/" + ParentId;
        }

        protected ImmutableArray<DocumentCommentJson>? Customize(ImmutableArray<DocumentCommentJson>? Input)
        {
            ImmutableArray<DocumentCommentJson>? ret = Input;
            // A null page stays null. Otherwise each element is rewritten, and null elements are
            // kept as null.
            if (ret.HasValue)
            {
                var actualInput = ret.GetValueOrDefault();
                // The new array is wrapped directly as an ImmutableArray without another copy.
                ret = ImmutableCollectionsMarshal.AsImmutableArray(
                    actualInput
                        .Select(Customize)
                        .ToArray()
                );
            }
            return ret;
        }

        protected DocumentCommentJson Customize(DocumentCommentJson Input)
        {
            var ret = Input;
            if (ret != null)
            {
                // A copy of the record is made with ParentId overwritten, so any ParentId sent by
                // the server is replaced.
                ret = ret with
                {
                    ParentId = ParentId
                };
            }
            return ret;
        }

        protected override async Task<ImmutableArray<DocumentCommentJson>?> GetPageInternalAsync(FilterRequest Request, CancellationToken Token)
        {
            ImmutableArray<DocumentCommentJson>? ret =
                await GetResultArrayAsync<DocumentCommentJson>(
                    Endpoint(),
                    Request,
                    Token
                );
            ret = Customize(ret);
            return ret;
        }

        protected override async Task<DocumentCommentJson> GetInternalAsync(string Id, CancellationToken Token)
        {
            // Single items are read from the raw JSON object, not from a results wrapper, and are
            // sent with no query parameters.
            DocumentCommentJson ret = await GetItemAsync<DocumentCommentJson>(Endpoint() + "/comments/" + Id, default, Token);
            ret = Customize(ret);
            return ret;
        }
    }
}
