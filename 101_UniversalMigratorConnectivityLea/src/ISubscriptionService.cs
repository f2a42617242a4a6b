/*
 * Declares the SOAP subscription contract in async and blocking forms, each subscribing a card, a
 * matter or a person by id under a caller-supplied request Guid and returning a RequestResult.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

using System;
using System.ServiceModel;
using System.Threading.Tasks;

[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace, Name = SoapConfiguration.SubscriptionServiceName)]
public interface ISubscriptionServiceAsync
{
    [OperationContract]
    Task<RequestResult> SubscribeCard(AccessToken token, Guid requestId, string cardId);

    /// <summary>
    /// The FaultContract lets the service report denied matter access as a typed fault, which a WCF
    /// client receives as FaultException of MatterAccessDeniedException.
    /// </summary>
    [FaultContract(typeof(MatterAccessDeniedException))]
    [OperationContract]
    Task<RequestResult> SubscribeMatterNoDocs(AccessToken token, Guid requestId, string matterId);

    [OperationContract]
    Task<RequestResult> SubscribePerson(AccessToken token, Guid requestId, string personId);
}

/// <summary>
/// Without a Name, the contract takes the interface name ISubscriptionService, matching
/// SubscriptionServiceName used by the async form.
/// </summary>
[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace)]
public interface ISubscriptionService
{
    [OperationContract]
    RequestResult SubscribeCard(AccessToken token, Guid requestId, string cardId);

    [FaultContract(typeof(MatterAccessDeniedException))]
    [OperationContract]
    RequestResult SubscribeMatterNoDocs(AccessToken token, Guid requestId, string matterId);

    [OperationContract]
    RequestResult SubscribePerson(AccessToken token, Guid requestId, string personId);
}
