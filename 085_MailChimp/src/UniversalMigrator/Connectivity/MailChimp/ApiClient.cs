/*
 * Wraps the MailChimp.Net client so it can be built from a data-center shard and an OAuth access
 * token, and adds extension methods that read complete collections (lists, segments, members,
 * interest categories, interests, notes) from the API. Each typed GetPageAsync turns a skip/take
 * pair into the endpoint's Offset/Limit request and returns one page as an ImmutableArray. Each
 * public ListAllAsync hands a GetPageAsync lambda and an ID selector to one generic pager. The
 * pager keeps asking for further pages and streams each item whose ID it has not yet seen.
 */
using MailChimp.Net;
using MailChimp.Net.Interfaces;
using MailChimp.Net.Models;
using MailChimp.Net.Core;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using Models = MailChimp.Net.Models;

namespace UniversalMigrator.Connectivity.MailChimp
{
    /// <summary>
    /// The client itself adds no behavior; both constructors end in the MailChimpManager base
    /// constructor with an options accessor.
    /// </summary>
    public class ApiClient : MailChimpManager
    {
        /// <summary>
        /// Shard becomes DataCenter and AccessToken becomes OauthToken, wrapped in OptionsWrapper
        /// so it fits the IOptions-based constructor.
        /// </summary>
        static IOptions<MailChimpOptions> CreateOptions(string Shard, string AccessToken)
        {
            return new OptionsWrapper<MailChimpOptions>(
                new MailChimpOptions()
                {
                    DataCenter = Shard,
                    OauthToken = AccessToken,
                }
            );
        }

        public ApiClient(string Shard, string AccessToken) : this(CreateOptions(Shard, AccessToken))
        {
        }

        public ApiClient(IOptions<MailChimpOptions> optionsAccessor) : base(optionsAccessor)
        {
        }
    }

    public static class MailChimpExtensions
    {
        /// <summary>
        /// Lists are keyed by their string Id; the lambda adapts GetPageAsync to the pager's
        /// delegate shape, capturing any extra route arguments such as ListId.
        /// </summary>
        public static IAsyncEnumerable<Models.List> ListAllAsync(this IListLogic This, CancellationToken Token = default)
        {
            return ListAllAsync<IListLogic, Models.List, string>(This, (ApiClient, Skip, Take) => GetPageAsync(ApiClient, Skip, Take), x => x.Id, Token);
        }

        public static IAsyncEnumerable<ListSegment> ListAllAsync(this IListSegmentLogic This, string ListId, CancellationToken Token = default)
        {
            // Segments and notes use int IDs, so their pager instantiations use int as TId.
            return ListAllAsync<IListSegmentLogic, ListSegment, int>(This, (ApiClient, Skip, Take) => GetPageAsync(ApiClient, ListId, Skip, Take), x => x.Id, Token);
        }

        public static IAsyncEnumerable<Member> ListAllAsync(this IMemberLogic This, string ListId, CancellationToken Token = default)
        {
            return ListAllAsync<IMemberLogic, Member, string>(This, (ApiClient, Skip, Take) => GetPageAsync(ApiClient, ListId, Skip, Take), x => x.Id, Token);
        }

        public static IAsyncEnumerable<InterestCategory> ListAllAsync(this IInterestCategoryLogic This, string ListId, CancellationToken Token = default)
        {
            return ListAllAsync<IInterestCategoryLogic, InterestCategory, string>(This, (ApiClient, Skip, Take) => GetPageAsync(ApiClient, ListId, Skip, Take), x => x.Id, Token);
        }

        public static IAsyncEnumerable<Note> ListAllAsync(this INoteLogic This, string ListId, string EmailAddress, CancellationToken Token = default)
        {
            return ListAllAsync<INoteLogic, Note, int>(This, (ApiClient, Skip, Take) => GetPageAsync(ApiClient, ListId, EmailAddress, Skip, Take), x => x.Id, Token);
        }

        public static IAsyncEnumerable<Interest> ListAllAsync(this IInterestLogic This, string ListId, string InterestCategoryId, CancellationToken Token = default)
        {
            return ListAllAsync<IInterestLogic, Interest, string>(This, (ApiClient, Skip, Take) => GetPageAsync(ApiClient, ListId, InterestCategoryId, Skip, Take), x => x.Id, Token);
        }
        
        /// <summary>
        /// Reads pages until one yields no new ID, streaming each distinct item once and in page
        /// order.
        /// </summary>
        static async IAsyncEnumerable<TData> ListAllAsync<TEndpoint, TData, TId>(this TEndpoint This, GetPageAsync<TEndpoint, TData> GetPage, Func<TData, TId> GetId, [EnumeratorCancellation] CancellationToken Token = default)
        {
            // IDs yielded so far; its count doubles as the next offset, so the set must only grow
            // when an item is yielded.
            HashSet<TId> Old = new HashSet<TId>();
            bool Changed;

            do
            {
                Changed = false;

                // Example: a first page of 1000 distinct items gives Skip 1000 next; a second page
                // of 400 new items gives Skip 1400, and an empty third page ends the loop.
                int Skip = Old.Count;
                int Take = 1000;

                // The token is not passed to the page fetch, so a request already in flight runs
                // to completion; cancellation is only checked after a page has been processed.
                List<TData> New = (await GetPage(This, Skip, Take).DefaultAwait()).ToList();

                foreach (TData Current in New)
                {
                    TId CurrentId = GetId(Current);

                    // An item whose ID was already seen, for example one that moved to a later
                    // offset between requests, is skipped and does not advance the offset.
                    if (!Old.Add(CurrentId))
                    {
                        continue;
                    }

                    // Changed stays false for an empty page or one holding only repeats, which
                    // ends the loop and prevents requesting the same offset again indefinitely.
                    Changed = true;
                    yield return Current;
                }
            } while (Changed && !Token.IsCancellationRequested);
        }

        /// <summary>
        /// Notes are addressed by list and member email address; Skip and Take map directly to
        /// Offset and Limit.
        /// </summary>
        public static async Task<ImmutableArray<Note>> GetPageAsync(this INoteLogic This, string ListId, string EmailAddress, int Skip, int Take)
        {
            ImmutableArray<Note> Result = ImmutableArray<Note>.Empty;

            QueryableBaseRequest Request = new QueryableBaseRequest()
            {
                Limit = Take,
                Offset = Skip,
            };

            try
            {
                // AsImmutableArray wraps the array ToArray just created without copying it again.
                Result = ImmutableCollectionsMarshal.AsImmutableArray((await This.GetAllAsync(ListId, EmailAddress, Request).DefaultAwait()).ToArray());
            }

            catch (Exception Error)
            {
                // After Error.Ignore runs, the bare throw rethrows the original exception with its
                // stack trace, so the Empty initial value is only returned on success.
                Error.Ignore();
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Members use the endpoint-specific MemberRequest for paging within one list.
        /// </summary>
        public static async Task<ImmutableArray<Member>> GetPageAsync(this IMemberLogic This, string ListId, int Skip, int Take)
        {
            ImmutableArray<Member> Result = ImmutableArray<Member>.Empty;

            MemberRequest Request = new MemberRequest()
            {
                Limit = Take,
                Offset = Skip,
            };

            try
            {
                Result = ImmutableCollectionsMarshal.AsImmutableArray((await This.GetAllAsync(ListId, Request).DefaultAwait()).ToArray());
            }

            catch (Exception Error)
            {
                Error.Ignore();
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Interest categories page within one list through InterestCategoryRequest.
        /// </summary>
        public static async Task<ImmutableArray<InterestCategory>> GetPageAsync(this IInterestCategoryLogic This, string ListId, int Skip, int Take)
        {
            ImmutableArray<InterestCategory> Result = ImmutableArray<InterestCategory>.Empty;

            InterestCategoryRequest Request = new InterestCategoryRequest()
            {
                Limit = Take,
                Offset = Skip,
            };

            try
            {
                Result = ImmutableCollectionsMarshal.AsImmutableArray((await This.GetAllAsync(ListId, Request).DefaultAwait()).ToArray());
            }

            catch (Exception Error)
            {
                Error.Ignore();
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Interests need both the list and the interest category IDs and page through a plain
        /// QueryableBaseRequest.
        /// </summary>
        public static async Task<ImmutableArray<Interest>> GetPageAsync(this IInterestLogic This, string ListId, string InterestCategoryId, int Skip, int Take)
        {
            ImmutableArray<Interest> Result = ImmutableArray<Interest>.Empty;

            QueryableBaseRequest Request = new QueryableBaseRequest()
            {
                Limit = Take,
                Offset = Skip,
            };

            try
            {
                Result = ImmutableCollectionsMarshal.AsImmutableArray((await This.GetAllAsync(ListId, InterestCategoryId, Request).DefaultAwait()).ToArray());
            }

            catch (Exception Error)
            {
                Error.Ignore();
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Lists are top-level, so only Skip and Take go into the ListRequest.
        /// </summary>
        public static async Task<ImmutableArray<Models.List>> GetPageAsync(this IListLogic This, int Skip, int Take)
        {
            ImmutableArray<Models.List> Result = ImmutableArray<Models.List>.Empty;

            ListRequest Request = new ListRequest()
            {
                Limit = Take,
                Offset = Skip,
            };

            try
            {
                Result = ImmutableCollectionsMarshal.AsImmutableArray((await This.GetAllAsync(Request).DefaultAwait()).ToArray());
            }

            catch (Exception Error)
            {
                Error.Ignore();
                throw;
            }

            return Result;
        }

        /// <summary>
        /// Segments page within one list through ListSegmentRequest, following the same pattern as
        /// the other overloads.
        /// </summary>
        public static async Task<ImmutableArray<ListSegment>> GetPageAsync(this IListSegmentLogic This, string ListId, int Skip, int Take)
        {
            ImmutableArray<ListSegment> Result = ImmutableArray<ListSegment>.Empty;

            ListSegmentRequest Request = new ListSegmentRequest()
            {
                Limit = Take,
                Offset = Skip,
            };

            try
            {
                Result = ImmutableCollectionsMarshal.AsImmutableArray((await This.GetAllAsync(ListId, Request).DefaultAwait()).ToArray());
            }

            catch (Exception Error)
            {
                Error.Ignore();
                throw;
            }

            return Result;
        }
    }
}
