/*
 * Wraps each endpoint interface in a class derived from EndpointCache. Each wrapper builds a list
 * of string keys from the call's arguments and hands it to AcquireAsync, together with a lambda
 * that makes the real call on Base and the calling method's name. Ids usually go through
 * IdCacheKeys, date ranges are formatted with Format().AsIso8601(), and parameterless listings
 * pass NoCacheKey. Cancellation tokens are captured in the lambdas but never enter the keys. Two
 * paths skip AcquireAsync and call Base directly: GetTokenAsync always, and GetRegionContentAsync
 * when its content is neither null nor a sequence of strings.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.AnticipatedDisbursement;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Blob;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.NoteCard;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.LeapData.Sync;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DesignToken;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DocumentPacket;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DocumentRegister;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Document;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InterestBearingDeposit;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Matter;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.OfficeLedger;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

namespace UniversalMigrator.Connectivity.LeapDesktop {
    public class ActivityEndpointCache : EndpointCache<IActivityEndpoint>, IActivityEndpoint {
        public Task<ActivityDetailJson> GetAsync(string ActivityId, global::System.Threading.CancellationToken Token = default) {
            // The raw activity id is the key here, not the IdCacheKeys value that most id lookups
            // in this file use. The lambda defers the Base call and captures Token, so the token
            // affects the call but not the key.
            return AcquireAsync(new[] { ActivityId }, () => Base.GetAsync(ActivityId, Token), nameof(GetAsync));
        }
        public Task<ImmutableArray<ActivityJson>?> GetPageAsync(DateTimeOffset FromDate, DateTimeOffset TillDate, global::System.Threading.CancellationToken Token = default) {
            // The page is keyed by both ends of the range, each rendered with
            // Format().AsIso8601(), so two ranges that share a start but not an end give different
            // key lists.
            return AcquireAsync(new[] { FromDate.Format().AsIso8601(), TillDate.Format().AsIso8601() }, () => Base.GetPageAsync(FromDate, TillDate, Token), nameof(GetPageAsync));
        }
    }
    public class ActivityTemplateEndpointCache : EndpointCache<IActivityTemplateEndpoint>, IActivityTemplateEndpoint {
        public Task<ImmutableArray<ActivityTemplateJson>?> ListAsync(global::System.Threading.CancellationToken Token = default) {
            // The listing has no arguments to key on, so NoCacheKey is passed in place of a built
            // list.
            return AcquireAsync(NoCacheKey, () => Base.ListAsync(Token), nameof(ListAsync));
        }
    }
    public class AnticipatedDisbursementEndpointCache : EndpointCache<IAnticipatedDisbursementEndpoint>, IAnticipatedDisbursementEndpoint {
        public Task<ListAnticipatedDisbursementResponseJson> ListAsync(string MatterId, global::System.Threading.CancellationToken Token = default) {
            // The list starts empty and receives the single string IdCacheKeys returns for the
            // matter id; the same pattern recurs in the other id-based lookups below.
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(MatterId));
            return AcquireAsync(CacheKeys, () => Base.ListAsync(MatterId, Token), nameof(ListAsync));
        }
        public Task<GetAnticipatedDisbursementResponseJson> GetAsync(string Id, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(Id));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(Id, Token), nameof(GetAsync));
        }
    }
    public class BlobEndpointCache : EndpointCache<IBlobEndpoint>, IBlobEndpoint {
        public Task<RemoteFileInfo> DownloadAsync(FileRequest Request) {
            // Only Request.RelativePath forms the key, so requests that differ in any other
            // property but share a path give the same key list.
            return AcquireAsync(new[] { Request.RelativePath }, () => Base.DownloadAsync(Request), nameof(DownloadAsync));
        }
    }
    public class CardEndpointCache : EndpointCache<ICardEndpoint>, ICardEndpoint {
        /// <summary>
        /// This lookup takes no cancellation token, so the deferred Base call gets none either; the
        /// other content-package lookups below follow the same pattern.
        /// </summary>
        public Task<ContentPackage> GetContentPackageAsync(string CardId) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(CardId));
            return AcquireAsync(CacheKeys, () => Base.GetContentPackageAsync(CardId), nameof(GetContentPackageAsync));
        }
    }
    public class ConflictReportEndpointCache : EndpointCache<IConflictReportEndpoint>, IConflictReportEndpoint {
        public Task<ImmutableArray<ConflictReportJson>?> GetPageAsync(long RowVersion, bool IsArchived, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            // The archive flag and row version are joined into one key, e.g. IsArchived false and
            // RowVersion 42 give "False/42".
            CacheKeys.Add($"{IsArchived}/{RowVersion}");
            return AcquireAsync(CacheKeys, () => Base.GetPageAsync(RowVersion, IsArchived, Token), nameof(GetPageAsync));
        }
    }
    public class ContentPackageEndpointCache : EndpointCache<IContentPackageEndpoint>, IContentPackageEndpoint {
        public Task<ContentPackage> GetAsync(SyncDataType Type, object Key) {
            // Type and Key are each turned into text by interpolation, so keys of different
            // runtime types that print the same, such as the int 5 and the string "5", give the
            // same key list.
            return AcquireAsync(new[] { $"{Type}", $"{Key}" }, () => Base.GetAsync(Type, Key), nameof(GetAsync));
        }
    }
    public class CostRecoveryEndpointCache : EndpointCache<ICostRecoveryEndpoint>, ICostRecoveryEndpoint {
        public Task<CostRecoveryResponseJson> GetAsync(string MatterId, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(MatterId));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(MatterId, Token), nameof(GetAsync));
        }
    }
    public class CostRecoveryTemplateEndpointCache : EndpointCache<ICostRecoveryTemplateEndpoint>, ICostRecoveryTemplateEndpoint {
        public Task<ImmutableArray<CostRecoveryTemplateJson>?> ListAsync(global::System.Threading.CancellationToken Token = default) {
            return AcquireAsync(NoCacheKey, () => Base.ListAsync(Token), nameof(ListAsync));
        }
    }
    public class DesignTokenEndpointCache : EndpointCache<IDesignTokenEndpoint>, IDesignTokenEndpoint {
        public async Task<TemporaryFile> GetRegionContentAsync(string Url, object Content, global::System.Threading.CancellationToken Token = default) {
            TemporaryFile? FoundFile = null;
            // The URL is always the first key; any further keys depend on what Content is.
            List<string>? CacheKeys = [Url];
            // A sequence of strings is appended after the URL, e.g. Url "u" with Content ["a","b"]
            // gives ["u","a","b"]. A single string is not an IEnumerable<string>, so it falls to
            // the next branch.
            if (Content is IEnumerable<string> Strings) {
                CacheKeys.AddRange(Strings);
            } else if (Content is not null) {
                // Any other non-null content cannot be turned into keys, so the list is emptied to
                // force the direct call below. Null content leaves the URL as the only key.
                CacheKeys.Clear();
            }
            // An empty key list sends the request straight to Base, with no call to AcquireAsync.
            if (CacheKeys.IsEmpty()) {
                FoundFile = await Base.GetRegionContentAsync(Url, Content, Token);
            } else {
                FoundFile = await AcquireAsync(CacheKeys, () => Base.GetRegionContentAsync(Url, Content, Token), nameof(GetRegionContentAsync));
            }
            return FoundFile;
        }
        public Task<string> GetTokenAsync(global::System.Threading.CancellationToken Token = default) {
            // The token string never goes through AcquireAsync and is requested from Base on each
            // call.
            return Base.GetTokenAsync(Token);
        }
    }
    public class DocumentPacketEndpointCache : EndpointCache<IDocumentPacketEndpoint>, IDocumentPacketEndpoint {
        public Task<ImmutableArray<DocumentPacketSearchJson>?> ListAsync(global::System.Threading.CancellationToken Token = default) {
            return AcquireAsync(NoCacheKey, () => Base.ListAsync(Token), nameof(ListAsync));
        }
        public Task<DocumentPacketGetJson> GetAsync(string Id, global::System.Threading.CancellationToken Token = default) {
            // As in the activity lookup, the raw packet id is the key and is not passed through
            // IdCacheKeys.
            return AcquireAsync(new[] { Id }, () => Base.GetAsync(Id, Token), nameof(GetAsync));
        }
    }
    public class DocumentRegisterEndpointCache : EndpointCache<IDocumentRegisterEndpoint>, IDocumentRegisterEndpoint {
        public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(global::System.Threading.CancellationToken Token = default) {
            return AcquireAsync(NoCacheKey, () => Base.ListAsync(Token), nameof(ListAsync));
        }
        /// <summary>
        /// This overload and the parameterless ListAsync both report nameof(ListAsync). The only
        /// thing that tells them apart in AcquireAsync is the key: NoCacheKey here versus the
        /// IdCacheKeys value for the matter.
        /// </summary>
        public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(string MatterId, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(MatterId));
            return AcquireAsync(CacheKeys, () => Base.ListAsync(MatterId, Token), nameof(ListAsync));
        }
        public Task<DocumentRegisterGetJson> GetAsync(string Id, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(Id));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(Id, Token), nameof(GetAsync));
        }
    }
    public class DocumentVersionEndpointCache : EndpointCache<IDocumentVersionEndpoint>, IDocumentVersionEndpoint {
        public Task<ContentPackage> GetContentPackageAsync(string DocumentId) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(DocumentId));
            return AcquireAsync(CacheKeys, () => Base.GetContentPackageAsync(DocumentId), nameof(GetContentPackageAsync));
        }
    }
    public class GlobalCostRecoveryEndpointCache : EndpointCache<IGlobalCostRecoveryEndpoint>, IGlobalCostRecoveryEndpoint {
        public Task<CostRecoveryDetailJson> GetAsync(string CostRecoveryId, global::System.Threading.CancellationToken Token = default) {
            return AcquireAsync(new[] { CostRecoveryId }, () => Base.GetAsync(CostRecoveryId, Token), nameof(GetAsync));
        }
        public Task<ImmutableArray<GlobalCostRecoveryJson>?> GetPageAsync(DateTimeOffset FromDate, DateTimeOffset TillDate, global::System.Threading.CancellationToken Token) {
            // The key has the same shape as ActivityEndpointCache.GetPageAsync: the two formatted
            // range ends in start, end order.
            return AcquireAsync(new[] { FromDate.Format().AsIso8601(), TillDate.Format().AsIso8601() }, () => Base.GetPageAsync(FromDate, TillDate, Token), nameof(GetPageAsync));
        }
    }
    public class InterestBearingDepositEndpointCache : EndpointCache<IInterestBearingDepositEndpoint>, IInterestBearingDepositEndpoint {
        public Task<InterestBearingDepositResponseJson> GetAsync(string MatterId, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(MatterId));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(MatterId, Token), nameof(GetAsync));
        }
    }
    public class InvoiceEndpointCache : EndpointCache<IInvoiceEndpoint>, IInvoiceEndpoint {
        public Task<InvoiceDetailJson> GetAsync(string InvoiceId, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(InvoiceId));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(InvoiceId, Token), nameof(GetAsync));
        }
        public Task<ImmutableArray<InvoiceJson>?> SearchAsync(bool FullyPaid, DateTimeOffset? FromDate, DateTimeOffset? TillDate, global::System.Threading.CancellationToken Token) {
            // The key list always has three entries in a fixed order, and a missing date leaves a
            // null entry. For example, FullyPaid true with no dates gives ["True", null, null],
            // which keeps an open start distinct from an open end.
            List<string>? CacheKeys = [FullyPaid.ToString()];
            CacheKeys.Add(FromDate?.Format().AsIso8601());
            CacheKeys.Add(TillDate?.Format().AsIso8601());
            return AcquireAsync(CacheKeys, () => Base.SearchAsync(FullyPaid, FromDate, TillDate, Token), nameof(SearchAsync));
        }
    }
    public class MatterEndpointCache : EndpointCache<IMatterEndpoint>, IMatterEndpoint {
        public Task<ContentPackage> GetContentPackageAsync(string MatterId) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(MatterId));
            return AcquireAsync(CacheKeys, () => Base.GetContentPackageAsync(MatterId), nameof(GetContentPackageAsync));
        }
        public Task<ImmutableArray<MatterSearchResultJson>?> SearchAsync(string? Query, global::System.Threading.CancellationToken Token = default) {
            // The query is the only key and may be null, in which case the list holds a single
            // null entry.
            List<string>? CacheKeys = [Query];
            return AcquireAsync(CacheKeys, () => Base.SearchAsync(Query, Token), nameof(SearchAsync));
        }
    }
    public class MatterReportEndpointCache : EndpointCache<IMatterReportEndpoint>, IMatterReportEndpoint {
        public Task<RowVersionResponseJson> GetPageAsync(long LastRowVersion, global::System.Threading.CancellationToken Token = default) {
            // The key is the decimal text of LastRowVersion alone, e.g. 1500 gives ["1500"].
            return AcquireAsync(new[] { $"{LastRowVersion}" }, () => Base.GetPageAsync(LastRowVersion, Token), nameof(GetPageAsync));
        }
    }
    public class OfficeLedgerEndpointCache : EndpointCache<IOfficeLedgerEndpoint>, IOfficeLedgerEndpoint {
        public Task<OfficeLedgerResponseJson> GetAsync(string MatterId, global::System.Threading.CancellationToken Token = default) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(MatterId));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(MatterId, Token), nameof(GetAsync));
        }
    }
    public class PersonEndpointCache : EndpointCache<IPersonEndpoint>, IPersonEndpoint {
        public Task<ContentPackage> GetContentPackageAsync(string PersonId) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(PersonId));
            return AcquireAsync(CacheKeys, () => Base.GetContentPackageAsync(PersonId), nameof(GetContentPackageAsync));
        }
    }
    public class PrecedentEndpointCache : EndpointCache<IPrecedentEndpoint>, IPrecedentEndpoint {
        /// <summary>
        /// Precedents are keyed through IdCacheKeys like the id lookups above, even though the
        /// parameter is a general key, and no token reaches the Base call.
        /// </summary>
        public Task<Precedent> GetAsync(string Key) {
            List<string>? CacheKeys = [];
            CacheKeys.Add(IdCacheKeys(Key));
            return AcquireAsync(CacheKeys, () => Base.GetAsync(Key), nameof(GetAsync));
        }
    }
}
