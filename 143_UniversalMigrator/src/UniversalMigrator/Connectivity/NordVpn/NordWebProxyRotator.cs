/*
 * Hands out working proxy servers one at a time, picked from a live server list fetched through
 * ApiClient. ListAsync is an endless async sequence: each step it fetches the server view, filters
 * and orders candidates, optionally validates them, and yields the first one that passes.
 * GetNextValueInternalAsync keeps one enumerator over that sequence and restarts it when it ends.
 * GetNextValueAsync serializes callers behind an async lock and shares one result among callers
 * who were waiting at the same time. A history of recently returned servers, kept inside each
 * ListAsync run, steers later picks away from them until their entries expire.
 */
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Numerics;
using System.Runtime.CompilerServices;
using Nito.AsyncEx;
using UriBuilderFluent;
using UniversalMigrator.Connectivity.NordVpn.Connectivity;
using UniversalMigrator.Connectivity.NordVpn.Invariant;
using UniversalMigrator.Connectivity.NordVpn.Invariant.Service;
using UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Attribute;
using UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Connectivity;
using UniversalMigrator.Connectivity.NordVpn.Invariant.Service.HardwareSpecifications;
using UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Location;
using UniversalMigrator.Connectivity.NordVpn.Invariant.Service.Technology;
using UniversalMigrator.Connectivity.NordVpn.Service;
using static UniversalMigrator.Connectivity.NordVpn.Connectivity.OrderByHandle;

namespace UniversalMigrator.Connectivity.NordVpn
{
    public class NordWebProxyRotator
    {
        /// <summary>
        /// Async lock so that only one caller at a time advances the shared Enumerator and writes
        /// LastResult.
        /// </summary>
        private AsyncLock Lock { get; } = new AsyncLock();
        /// <summary>
        /// Counts completed advances; callers compare it against the value they read before waiting
        /// on the lock.
        /// </summary>
        private uint LastVersion;
        public required NordWebProxyServerFilterOptions FilterOptions { get; init; }

        public async Task<ValidateProxyAsyncArgs?> GetNextValueAsync(CancellationToken Token = default)
        {
            ValidateProxyAsyncArgs? Ret;
            // Read before taking the lock on purpose. If A and B both read 0, A wins the lock and
            // bumps it to 1, then B finds 0 != 1 and reuses A's result instead of fetching a
            // second server.
            var MyVersion = LastVersion;
            using (await Lock.LockAsync(Token))
            {
                if (MyVersion != LastVersion)
                {
                    return LastResult;
                }
                
                // Bumped before the fetch, so even a null result counts as an advance for the
                // callers that are already queued.
                Interlocked.Increment(ref LastVersion);
                
                Ret = await GetNextValueInternalAsync(Token);

                LastResult = Ret;
            }

            return Ret;   
        }

        /// <summary>
        /// Live enumerator over ListAsync, kept across calls so that each call resumes the sequence
        /// where the last one stopped.
        /// </summary>
        private ConfiguredCancelableAsyncEnumerable<ValidateProxyAsyncArgs>.Enumerator? Enumerator { get; set; } = null;
        /// <summary>
        /// Value handed to callers who queued behind an advance; it may be null.
        /// </summary>
        private ValidateProxyAsyncArgs? LastResult { get; set; } = null;

        private async Task<ValidateProxyAsyncArgs?> GetNextValueInternalAsync(CancellationToken Token)
        {
            ValidateProxyAsyncArgs? Ret = null;

            var IsNull = false;

            // Counts MoveNextAsync attempts. The loop gives up and returns null after five failed
            // attempts rather than restarting forever.
            var Moves = 0;

            while (true)
            {
                var E = Enumerator;
                if (E is null)
                {
                    IsNull = true;
                }
                else if (Enumerator is { } VE)
                {
                    Moves++;

                    // False means the sequence ended, for example when the server view came back
                    // null. IsNull then makes the loop build a new enumerator on the same pass.
                    if (!await VE.MoveNextAsync())
                    {
                        IsNull = true;
                    }
                    else
                    {
                        Ret = VE.Current;

                        break;
                    }

                    // Checked before the restart below, so the fifth failed attempt exits without
                    // creating another enumerator.
                    if (Moves >= 5) break;
                }

                if (IsNull)
                {
                    // A fresh ListAsync run starts with an empty history, so servers returned by
                    // an earlier run can be picked again straight away.
                    var EN = ListAsync(Token).DefaultAwait();

                    Enumerator = EN.GetAsyncEnumerator();
                }
            }

            return Ret;
        }

        private async IAsyncEnumerable<ValidateProxyAsyncArgs> ListAsync(CancellationToken Token)
        {
            var Config = FilterOptions;

            // Servers already yielded by this run, keyed by server Id, each with an expiry time;
            // the map is replaced on every change.
            var Results = ImmutableDictionary<long, HistoryEntry>.Empty;

            while (true)
            {
                ApiClient ApiClient;
                ApiClient = await ApiClient.CreateAsync(Config.Shard);

                ServerResponseView? View;
            
                // A null view ends the sequence. The caller then sees MoveNextAsync return false
                // and restarts.
                if ((View = await ApiClient.Server.GetViewAsync(Token)) is null) yield break;

                var Now = DateTimeOffset.UtcNow;

                // Expired entries are dropped first, so their servers become candidates again on
                // this pass.
                Results = Results.Where(x => x.Value.Expires_At > Now).ToImmutableDictionary();

                // Technology keys for SSL proxy count as good; the dedicated OpenVPN UDP/TCP keys
                // below count as bad.
                var GoodServices = View.Technologies.Where(x => x.Value.Identifier.AsText().Equals([TechnologyJsonIdentifier.Proxy_Ssl])).Select(static x => x.Key).ToHashSet();
                var BadServices = View.Technologies.Where(x => x.Value.Identifier.AsText().Equals([TechnologyJsonIdentifier.OpenVpn_Dedicated_Udp, TechnologyJsonIdentifier.OpenVpn_Dedicated_Tcp]))
                    .Select(static x => x.Key).ToHashSet();

                // A candidate must be absent from history, online, have an online good technology,
                // have no online bad technology, match the name pattern and pass IsAllowed.
                // Candidates whose IPv4 addresses differ most from recently used ones come first,
                // and lower load breaks ties.
                var Servers = View.Servers.Values
                    .Where(x => !Results.ContainsKey(x.Id))
                    .Where(x => x.Status == ConnectivityStatus.Online)
                    .Where(x => x.Technologies.Any(y => y.Value.Status == ConnectivityStatus.Online && GoodServices.Contains(y.Key)))
                    .Where(x => !x.Technologies.Any(y => y.Value.Status == ConnectivityStatus.Online && BadServices.Contains(y.Key)))
                    .Where(x => Config.ServerName.IsMatch(x.Name ?? string.Empty))
                    .Where(x => Config.IsAllowed(x))
                    .ToList()
                    .OrderByDescending<ServerView, int>(x => SortByBits(x, Results))
                    .ThenBy<ServerView, long>(static x => x.Load);

                var OrderByArgs = new OrderByArgs
                {
                    History = Results,

                    Source = Servers,
                };

                // Config.OrderBy receives the history and may reorder the candidates again. The
                // result is listed once, so that order is fixed for this pass.
                var Ordered = Config.OrderBy(OrderByArgs)
                    .ToList()
                    .ToAsyncEnumerable();

                // Both pipelines are lazy, so FirstOrDefaultAsync stops at the first server that
                // passes and later servers are never checked.
                var Y = await (Config.ValidateProxy
                                   ? DoValidationAsync(View, Ordered, Config, ApiClient, Config.ValidateProxyCredentials, Token)
                                   : NoValidationAsync(View, Ordered, Config, ApiClient, Config.ValidateProxyCredentials, Token)
                               )
                               .FirstOrDefaultAsync(Token);

                // When no server passes, the loop fetches a fresh view and tries again.
                if (Y is null) continue;
                    
                var Z = Y;
                // Recording the pick keeps it out of the candidates until Now + ResultValidFor,
                // and its IPs push similar servers down the order.
                Results = Results.SetItem(Z.Server.Id,
                    new HistoryEntry(){ Expires_At = Now + Config.ResultValidFor, Server = Z.Server }
                );
                    
                // Execution pauses here until the next MoveNextAsync, which then starts a new loop
                // pass with a fresh view.
                yield return Z;
            }
        }

        private static int SortByBits(ServerView Server, ImmutableDictionary<long, HistoryEntry> History)
        {
            var Ips = Server
                .Ips
                .EmptyIfNull()
                .Where<ServerJsonIp>(static x => x.Ip?.Version is 4)
                .Select<ServerJsonIp, (ServerJsonIp x, string? Ip)>(static x => (x, x.Ip?.Ip))
                .Where(static a => a.Ip.IsNotBlank())
                .Select(static a => (a.x, Parsed: a.Ip.Parse().As<IPAddress>().TryGetValue()))
                .Where(static a => a.Parsed is not null)
                .Select(static a => a.Parsed!.GetAddressBytes());
                
            var HistoryIps = History.Values
                .SelectMany(static H => H?.Server?
                    .Ips
                    .EmptyIfNull() ?? [])
                .Where<ServerJsonIp>(static x => x.Ip?.Version is 4)
                .Select(static x => (x, Ip: x.Ip?.Ip))
                .Where(static a => a.Ip.IsNotBlank())
                .Select(static a => (a.x, Parsed: a.Ip.Parse().As<IPAddress>().TryGetValue()))
                .Where(static a => a.Parsed is not null)
                .Select(static a => a.Parsed!.GetAddressBytes());
            
            // Cartesian product: each server address is XORed byte by byte with each history
            // address, and the population counts of all XOR bytes are added up.
            return Ips
                .ToList()
                .SelectMany(_ => HistoryIps.ToList(), (x, y) => (x, y))
                .Where(static a => a.x.Length == a.y.Length)
                .Select(static a => (a, XOR: a.x.Zip(a.y, (x, b) => (byte)(x ^ b)).ToArray()))
                .SelectMany(static a => a.XOR, (a, z) => BitOperations.PopCount(z))
                .Sum();
        }

        /// <summary>
        /// Returns null when NordProxyUris yields no proxy URI for the server; the pipelines drop
        /// such servers.
        /// </summary>
        private static ValidateProxyAsyncArgs? GetArgs(ServerResponseView View,
            ServerView Server,
            NordWebProxyServerFilterOptions Options,
            Shard Shard,
            ImmutableArray<ICredentials> Credentials,
            CancellationToken Token
            )
        {
            ValidateProxyAsyncArgs? Args = null;

            if (NordProxyUris.GetProxyUri(Server) is { } V)
            {
                // Picks one credential at random per proxy. With an empty Credentials array the
                // credentials are null and the proxy runs without them.
                var ProxyCredentials = Credentials.IsDefaultOrEmpty ? null : Random.Shared.GetItems(Credentials.AsSpan(), 1).FirstOrDefault();
                
                // Wraps the single proxy URI as a RotateWebProxy, with the credential chosen
                // above.
                var HttpHandler = new RotateWebProxy()
                {
                    Credentials = ProxyCredentials,
                    ProxyList = [V]
                };

                Args = new ValidateProxyAsyncArgs()
                {
                    View = View,
                    Server = Server,
                    Options = Options,
                    Proxy = HttpHandler,
                    Shard = Shard,
                    ProxyUri = V,
                    ProxyCredentials = ProxyCredentials,
                    Token = Token
                };
            }

            return Args;
        }

        /// <summary>
        /// Keeps servers whose args could be built, then those that WhereProxyIsOnlineAsync keeps,
        /// then those accepted by Options.ValidateProxyAsync, in source order.
        /// </summary>
        private static IAsyncEnumerable<ValidateProxyAsyncArgs?> DoValidationAsync(ServerResponseView View,
            IAsyncEnumerable<ServerView> This,
            NordWebProxyServerFilterOptions Options,
            ApiClient ApiClient,
            ImmutableArray<ICredentials> Credentials,
            CancellationToken Token
        )
            => This
                .Select(x =>
                    GetArgs(View, x, Options, ApiClient.Shard, Credentials, Token)
                )
                .WhereIsNotNull()
                .WhereProxyIsOnlineAsync(Token)
                .WhereIsValidAsync(Options.ValidateProxyAsync)
                ;

        /// <summary>
        /// Without validation, the first server that has a proxy URI is taken as is.
        /// </summary>
        private static IAsyncEnumerable<ValidateProxyAsyncArgs?> NoValidationAsync(ServerResponseView View,
            IAsyncEnumerable<ServerView> This,
            NordWebProxyServerFilterOptions Options,
            ApiClient ApiClient,
            ImmutableArray<ICredentials> Credentials,
            CancellationToken Token
        )
            => This
                .Select(x =>
                    GetArgs(View, x, Options, ApiClient.Shard, Credentials, Token)
                )
                .WhereIsNotNull()
                ;
    }
}
