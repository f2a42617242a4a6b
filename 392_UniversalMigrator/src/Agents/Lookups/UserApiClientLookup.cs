/*
 * Picks an API client for work on migrated records. It prefers the client tied to a user id taken
 * from the source records, and otherwise falls back to a round-robin pick, the default client,
 * null, or an exception. The frame and object overloads flatten their inputs into id strings and
 * pass them to the string overloads. Those all share one search over ById. Client lists and user
 * maps come from the ApiClients results set at init, while ById starts empty and is only set by a
 * derived class.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Agents.Lookups
{
    public abstract class UserApiClientLookup<TUser, TApiClient, TUserId> : AsyncInitializer where TUser : class where TApiClient : class
    {
        /// <summary>
        /// Shared counter for the round-robin pick, advanced only through Interlocked so that
        /// concurrent callers each get a fresh index.
        /// </summary>
        private uint Any_Index = 0;
        public TApiClient DefaultClient => ApiClients.DefaultClient;
        /// <summary>
        /// Null when the default client has no user entry in ByClient.
        /// </summary>
        public TUser DefaultUser => ApiClients.ByClient.TryGetValue(DefaultClient, out TUser o) ? o : null;
        public ImmutableArray<TApiClient> All => ApiClients.ApiClients;
        public ImmutableDictionary<TUser, TApiClient> ByUser => ApiClients.ByUser;
        public ImmutableDictionary<TApiClient, TUser> ByClient => ApiClients.ByClient;
        public required ApiClientInfoResults<TUser, TApiClient> ApiClients { protected get; init; }
        public required Map_Id_To_Result<UserPacket, TUserId> Users { protected get; init; }
        public TApiClient Any()
        {
            TApiClient Any = null;
            // With no clients this returns null instead of taking a modulo by zero.
            if (All.Length > 0)
            {
                // Increment returns the new value, so the first pick uses index 1; with 3 clients,
                // successive calls give slots 1, 2, 0, 1. The uint wraps to 0 after its maximum,
                // and the modulo keeps the index in range.
                uint Index = Interlocked.Increment(ref Any_Index);
                Any = All[(int)(Index % All.Length)];
            }
            return Any;
        }
        public ImmutableDictionary<string, TApiClient> ById { get; protected set; } = ImmutableDictionary<string, TApiClient>.Empty;
        /// <summary>
        /// Returns the client for the first id, in the given order, that is found in ById. Only
        /// when no id matches is the fallback called, so Default runs at most once.
        /// </summary>
        private TApiClient BestOr(IEnumerable<string> SourceIds, Func<TApiClient> Default)
        {
            TApiClient Result = null;
            foreach (string Id in SourceIds)
            {
                if (Result == null)
                {
                    Result = ById.TryGetValue(Id, out TApiClient i) ? i : null;
                }
                if (Result is not null)
                {
                    break;
                }
            }
            if (Result == null)
            {
                Result = Default();
            }

            return Result;
        }
        private List<string> GetIds(IEnumerable<Frame> Sources)
        {
            return Sources.SelectMany(x => GetIds(x), (x, y) => y).ToList();
        }
        /// <summary>
        /// The creator id comes before the updater id, so the creator's client wins when both ids
        /// map to a client.
        /// </summary>
        private List<string> GetIds(Frame Input)
        {
            return
            [
                Input.Final_Get().Created.By.Id,
                Input.Final_Get().Updated.By.Id
            ];
        }
        /// <summary>
        /// Any non-frame value is matched by its string form, so plain id strings pass through
        /// unchanged.
        /// </summary>
        private List<string> GetIds(object Source)
        {
            return [$"{Source}"];
        }
        private List<string> FindIds(IEnumerable<object> Sources)
        {
            List<string> Ids = [];
            foreach (object Element in Sources)
            {
                // Frames are tested first, so they contribute their creator and updater ids rather
                // than their string form.
                if (Element is Frame f)
                {
                    Ids.AddRange(GetIds(f));
                    continue;
                }
                // This test is false for null elements, so null entries add no ids.
                if (Element is object o)
                {
                    Ids.AddRange(GetIds(o));
                    continue;
                }
            }
            return Ids;
        }
        /// <summary>
        /// This frame overload and the IFrame and object overloads below differ only in how they
        /// collect ids: this one uses GetIds, and the others use FindIds.
        /// </summary>
        public TApiClient BestOrAny(params IEnumerable<Frame> SourceIds)
        {
            List<string> Ids = GetIds(SourceIds);
            return BestOrAny(Ids);
        }
        public TApiClient BestOrAny(params IEnumerable<object> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrAny(Ids);
        }
        public TApiClient BestOrDefault(params IEnumerable<IFrame> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrDefault(Ids);
        }
        public TApiClient BestOrDefault(params IEnumerable<object> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrDefault(Ids);
        }
        public TApiClient BestOrNone(params IEnumerable<IFrame> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrNone(Ids);
        }
        public TApiClient BestOrNone(params IEnumerable<object> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrNone(Ids);
        }
        /// <summary>
        /// AnyOrThrow, DefaultOrThrow and BestOrThrow raise MissingApiClientException where Any,
        /// DefaultClient and BestOrNone would yield null.
        /// </summary>
        public TApiClient AnyOrThrow()
        {
            TApiClient Result = Any();
            if (Result == null)
            {
                throw new MissingApiClientException();
            }
            else
            {
                return Result;
            }
        }
        public TApiClient DefaultOrThrow()
        {
            TApiClient Result = DefaultClient;
            if (Result == null)
            {
                throw new MissingApiClientException();
            }
            else
            {
                return Result;
            }
        }
        public TApiClient BestOrThrow(params IEnumerable<IFrame> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrThrow(Ids);
        }
        public TApiClient BestOrThrow(params IEnumerable<object> SourceIds)
        {
            List<string> Ids = FindIds(SourceIds);
            return BestOrThrow(Ids);
        }
        public TApiClient BestOrThrow(params IEnumerable<string> SourceIds)
        {
            // BestOrNone is used so that no fallback client can hide a failed id search from the
            // null check.
            TApiClient Result = BestOrNone(SourceIds);
            if (Result == null)
            {
                throw new MissingApiClientException();
            }
            else
            {
                return Result;
            }
        }
        public TApiClient BestOrAny(params IEnumerable<string> SourceIds)
        {
            return BestOr(SourceIds, () => Any());
        }
        public TApiClient BestOrDefault(params IEnumerable<string> SourceIds)
        {
            return BestOr(SourceIds, () => DefaultClient);
        }
        public TApiClient BestOrNone(params IEnumerable<string> SourceIds)
        {
            return BestOr(SourceIds, () => null);
        }
    }
}
