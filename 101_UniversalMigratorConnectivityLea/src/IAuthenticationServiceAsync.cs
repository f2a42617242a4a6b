/*
 * Declares the SOAP authentication contract, whose one operation returns user metadata for an
 * access token.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

using System.ServiceModel;

[ServiceContract(Namespace = SoapConfiguration.ServiceNamespace, Name = SoapConfiguration.AuthenticationServiceName)]
public interface IAuthenticationServiceAsync
{
    [OperationContract]
    Task<GetUserMetaDataResult> GetUserMetaData(AccessToken token);
}
