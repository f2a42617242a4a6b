/*
 * Defines the client that all endpoints and SOAP services hang off. It carries the application,
 * shard and environment it targets, four SOAP service proxies, an access token source, and one
 * property for each REST or blob endpoint. Endpoint types expose their client back through
 * IApiEndpoint.ApiClient, so code holding any endpoint can reach the shared token and settings.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Json;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Conversion;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IApiClient
{
    Application Application { get; }

    Shard Shard { get; }

    ShardEnviroment ShardEnviroment { get; }

    IAuthenticationServiceAsync AuthenticationService { get; }
    IQueryServiceAsync QueryService { get; }
    IFileServiceAsync FileService { get; }
    ISubscriptionServiceAsync SubscriptionService { get; }

    /// <summary>
    /// Returns the AccessToken that most SOAP operations here, such as QueryData and SubscribeCard,
    /// take as an argument.
    /// </summary>
    AccessToken GetAccessToken();

    /// <summary>
    /// These four blob properties share IBlobEndpoint, so each offers the same DownloadAsync shape
    /// and they differ only by which property is used.
    /// </summary>
    IBlobEndpoint DocumentBlob { get; }
    IBlobEndpoint DocumentRegisterBlob { get; }
    IBlobEndpoint FileBlob { get; }
    IBlobEndpoint PrecedentBlob { get; }
    ITokenSwapEndpoint TokenSwap { get; }
    IActivityEndpoint Activity { get; }
    IActivityTemplateEndpoint ActivityTemplate { get; }
    IAnticipatedDisbursementEndpoint AnticipatedDisbursement { get; }
    ICardEndpoint Cards { get; }
    IConflictReportEndpoint ConflictReport { get; }
    ICostRecoveryEndpoint CostRecovery { get; }
    ICostRecoveryTemplateEndpoint CostRecoveryTemplate { get; }
    IContentPackageEndpoint ContentPackage { get; }
    IDocumentPacketEndpoint DocumentPacket { get; }
    IDocumentRegisterEndpoint DocumentRegister { get; }
    IDocumentVersionEndpoint DocumentVersion { get; }
    IDesignTokenEndpoint DesignTokens { get; }
    IGlobalCostRecoveryEndpoint GlobalCostRecovery { get; }
    IInterestBearingDepositEndpoint InterestBearingDeposit { get; }
    IInvoiceEndpoint Invoice { get; }
    IMatterEndpoint Matter { get; }
    IMatterReportEndpoint MatterReport { get; }
    IOfficeLedgerEndpoint OfficeLedger { get; }
    IPersonEndpoint Person { get; }
    IPrecedentEndpoint Precedent { get; }
    IRateClassEndpoint RateClass { get; }
    IRateClassAssignedToContactEndpoint RateClassAssignedToContact { get; }
    IRateClassAssignedToMatterEndpoint RateClassAssignedToMatter { get; }
    IResyncPackageEndpoint ResyncPackage { get; }
    ITransactionEndpoint Transaction { get; }
    ITrustLedgerEndpoint TrustLedger { get; }
    /// <summary>
    /// ITrustOfficeEndpoint does not extend IApiEndpoint, unlike the other endpoint types here, so
    /// it has no ApiClient property.
    /// </summary>
    ITrustOfficeEndpoint TrustOffice { get; }
    IUserEndpoint User { get; }
}
