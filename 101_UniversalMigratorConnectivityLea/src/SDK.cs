/*
 * Defines JSON records for rate classes and their matter and contact assignments, plus endpoint
 * classes that build a request URI from base-class helpers, fetch JSON through GetJsonAsync and
 * return it mostly as received. Most endpoints go through AccountingUri or OptionsUri. The
 * conflict report endpoint first swaps for its own bearer token. The card and content package
 * endpoints call ApiClient services instead, and a card package is fetched in two steps:
 * subscribe, then query the content package with the subscription result.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
    public record RateClassAssignedToContactJson : JsonRecord
    {
        public string CardGuid { init; get; }
        public string CardName { init; get; }
        public string CardType { init; get; }
        /// <summary>
        /// Builds on the base display, with CardGuid as the id, CardType as the type and CardName
        /// as the data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(CardGuid)
            .Type.Add(CardType)
            .Data.Add(CardName);
    }
    public record RateClassAssignedToMatterResponseJson : JsonRecord
    {
        public string RateClassId { init; get; }
        /// <summary>
        /// Being nullable, this lets a missing list (null) be told apart from an empty array.
        /// </summary>
        public System.Nullable<ImmutableArray<RateClassAssignedToMatterJson>> RateClassAssignedToMatters { init; get; }
    }
    public record RateClassAssignedToMatterJson : JsonRecord
    {
        public string MatterGuid { init; get; }
        public string MatterNo { init; get; }
        public string MatterDesc { init; get; }
        public string Client { init; get; }
        public string MatterType { init; get; }
        public string State { init; get; }
        /// <summary>
        /// Type and Postfix each take two values, so the display shows MatterType with State and
        /// MatterNo with Client.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(MatterGuid)
            .Type.Add(new[] { MatterType, State })
            .Data.Add(MatterDesc)
            .Postfix.Add(new[] { MatterNo, Client });
    }
    public record RateClassJson : JsonRecord<string>
    {
        /// <summary>
        /// The JSON field SpecialFeeGUID fills the inherited Id, so this record is keyed by that
        /// value.
        /// </summary>
        [JsonPropertyName("SpecialFeeGUID")]
        public override string Id { init; get; }
        public string Name { init; get; }
        public string StaffGUID { init; get; }
        public string StaffName { init; get; }
        public string Initials { init; get; }
        public string TaskCodeGUID { init; get; }
        public string TaskCode { init; get; }
        /// <summary>
        /// Only Rate and DeletedDate are nullable. RateID, Deleted, RowVers and BillingMode are
        /// plain longs, so System.Text.Json leaves them at 0 when the field is absent.
        /// </summary>
        public System.Nullable<decimal> Rate { init; get; }
        public long RateID { init; get; }
        public long Deleted { init; get; }
        public System.Nullable<DateTime> DeletedDate { init; get; }
        public long RowVers { init; get; }
        public string RateType { init; get; }
        public long BillingMode { init; get; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
    public class ActivityEndpoint : Endpoint, IActivityEndpoint, IApiEndpoint
    {
        public virtual async Task<Json.Data.Fee.ActivityDetailJson> GetAsync(string ActivityId, System.Threading.CancellationToken Token = default)
        {
            var requestUri = AccountingUri(a.ne.gjh() + ActivityId + a.ne.gji());
            // The null-conditional access returns null when no response body arrives, rather than
            // throwing on Fee.
            return (await GetJsonAsync<Json.Data.Fee.ActivityDetailResponseJson>(requestUri, Token))?.Fee;
        }
        public virtual async Task<ImmutableArray<Json.Data.Activities.ActivityJson>?> GetPageAsync(DateTimeOffset FromDate, DateTimeOffset TillDate, System.Threading.CancellationToken Token = default)
        {
            // Both bounds are converted to UTC before formatting, so two offsets naming the same
            // instant give the same query text.
            var fromDate = FromDate.UtcDateTime;
            var tillDate = TillDate.UtcDateTime;
            // Both dates use the same format string, between fixed pieces around each value.
            var requestUri = AccountingUri($"{a.ne.gjj()}{fromDate.ToString(a.ne.gjk())}{a.ne.gjl()}{tillDate.ToString(a.ne.gjk())}{a.ne.gjm()}");
            var matters = await GetJsonAsync<ImmutableArray<Json.Data.Activities.ActivityJson>?>(requestUri, Token);
            return matters;
        }
    }
    public class ActivityTemplateEndpoint : Endpoint, IActivityTemplateEndpoint, IApiEndpoint
    {
        public virtual async Task<ImmutableArray<Json.Data.Activities.ActivityTemplateJson>?> ListAsync(System.Threading.CancellationToken Token = default)
        {
            var requestUri = OptionsUri(a.ne.gjn());
            // The type argument here is non-nullable, so on return it converts to a nullable that
            // always has a value, even though the signature allows null.
            var templates = await GetJsonAsync<ImmutableArray<Json.Data.Activities.ActivityTemplateJson>>(requestUri, Token);
            return templates;
        }
    }
    public class AnticipatedDisbursementEndpoint : Endpoint, IAnticipatedDisbursementEndpoint, IApiEndpoint
    {
        public async Task<ListAnticipatedDisbursementResponseJson> ListAsync(
            string MatterId,
            System.Threading.CancellationToken Token = default)
        {
            var requestUri = AccountingUri(a.ne.gjp() + MatterId + a.ne.gjq());
            var anticipatedDisbursementList = await GetJsonAsync<ImmutableArray<AnticipatedDisbursementJson>?>(requestUri, Token);
            // The response echoes MatterId so the caller can tell which matter the list belongs
            // to. The list itself may be null.
            return new()
            {
                MatterId = MatterId,
                AnticipatedDisbursementList = anticipatedDisbursementList
            };
        }
        public async Task<GetAnticipatedDisbursementResponseJson> GetAsync(
            string Id,
            System.Threading.CancellationToken Token = default)
        {
            var requestUri = AccountingUri(a.ne.gjo() + Id);
            var anticipatedDisbursement = await GetJsonAsync<GetAnticipatedDisbursementResponseJson>(requestUri, Token);
            // The record is copied with the requested Id, because the id is set from the request
            // and not read from the body. A null result is returned unchanged.
            if (anticipatedDisbursement != null)
                anticipatedDisbursement = anticipatedDisbursement with
                {
                    AncipatedDisbursementId = Id,
                };
            return anticipatedDisbursement;
        }
    }
    public class CardEndpoint : Endpoint, ICardEndpoint, IApiEndpoint
    {
        public async Task<ContentPackage> GetContentPackageAsync(string CardId)
        {

            // Each call subscribes with a new Guid, so repeated requests for one card get separate
            // subscriptions.
            var requestGuid = Guid.NewGuid();
            var result = await ApiClient.SubscriptionService.SubscribeCard(ApiClient.GetAccessToken(), requestGuid, CardId);
            return await ApiClient.ContentPackage.GetAsync(result, SyncDataType.CardPackage, CardId);
        }
    }
    public class ConflictReportEndpoint : Endpoint, IConflictReportEndpoint, IApiEndpoint
    {
        public async Task<ImmutableArray<Json.Data.ConflictCheck.ConflictReportJson>?> GetPageAsync(long RowVersion, bool IsArchived, System.Threading.CancellationToken Token = default)
        {
            ImmutableArray<Json.Data.ConflictCheck.ConflictReportJson>? conflictCheckList = null;
            // Conflict reports need a token swapped for the ConflictCheck application. If none
            // comes back, an InvalidOperationException is thrown instead of sending the request
            // without authorization.
            var response = await ApiClient.TokenSwap.GetTokenAsync(Applications.ConflictCheck, Token);

            if (response?.Access_Token != null)
            {
                // RowVersion and IsArchived are interpolated directly, and the bool renders as
                // True or False.
                var requestUri = ConflictReportUri($"{a.ne.gjr()}{RowVersion}{a.ne.gjs()}{IsArchived}");
                // The request is built by hand so that it carries the swapped bearer token.
                var conflictRequest = HttpRequestMessageBuilders.Default.HttpGet().Uri(requestUri).BearerAuthorization(response.Access_Token);
                conflictCheckList = await GetJsonAsync<ImmutableArray<Json.Data.ConflictCheck.ConflictReportJson>?>(conflictRequest, Token);
            }
            else
            {
                throw new InvalidOperationException(a.ne.gjt());
            }
            return conflictCheckList;
        }
    }
    public class ContentPackageEndpoint : Endpoint, IContentPackageEndpoint, IApiEndpoint
    {
        public async Task<ContentPackage> GetAsync(SyncDataType Type, object Key)
        {
            // The raw query result is turned into a ContentPackage for the same Type and Key.
            var data = await ApiClient.QueryService.QueryData(ApiClient.GetAccessToken(), Type, Key);
            return ContentPackages.CreateFromSyncData(Type, Key, data);
        }
    }
}
