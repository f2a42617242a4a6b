/*
 * Builds WCF client proxies for four remote service endpoints on one host, all through Create.
 * Create sets up an HTTPS basic binding with streamed transfer and no size limits, converts it to
 * a custom binding so the HTTPS transport element can take a proxy, and attaches an endpoint
 * behavior. That behavior installs a message inspector which asks the IApiClient for a token on
 * every outgoing request and puts the resulting headers on the HTTP request.
 */
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Xml;
namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class ServiceFactory
{
	/// <summary>
	/// Each factory method appends a fixed path beginning with a slash to Env.Host_Services to form
	/// the endpoint URI.
	/// </summary>
	public static IAuthenticationServiceAsync CreateAuthenticationService(Application App, Shard Shard, ShardEnviroment Env, IApiClient ApiClient)
	{
		return Create<IAuthenticationServiceAsync>(Env.Host_Services + "/OfficeExpress.AuthService.Service/AuthenticationService.svc", ApiClient);
	}
	public static IFileServiceAsync CreateFileService(Application App, Shard Shard, ShardEnviroment Env, IApiClient ApiClient)
	{
		return Create<IFileServiceAsync>(Env.Host_Services + "/OfficeExpress.FileService.Service/FileService.svc", ApiClient);
	}
	public static IQueryServiceAsync CreateQueryService(Application App, Shard Shard, ShardEnviroment Env, IApiClient ApiClient)
	{
		return Create<IQueryServiceAsync>(Env.Host_Services + "/OfficeExpress.QueryService.Service/QueryService.svc", ApiClient);
	}
	public static ISubscriptionServiceAsync CreateSubscriptionService(Application App, Shard Shard, ShardEnviroment Env, IApiClient ApiClient)
	{
		return Create<ISubscriptionServiceAsync>(Env.Host_Services + "/OfficeExpress.SubService.Service/SubscriptionService.svc", ApiClient);
	}

	public static TService Create<TService>(string Uri, IApiClient ApiClient)
	{
		// One long timeout serves for open, receive and send; only closing uses a fixed one
		// minute.
		var ReceiveTimeout = Timeouts.HttpGet_Long;
		var BasicHttp = new BasicHttpBinding();
		BasicHttp.AllowCookies = false;
		BasicHttp.BypassProxyOnLocal = false;
		BasicHttp.CloseTimeout = TimeSpan.FromMinutes(1);
		BasicHttp.MessageEncoding = WSMessageEncoding.Text;
		BasicHttp.TextEncoding = Encoding.UTF8;
		// Streamed transfer, unlimited MaxReceivedMessageSize and maximum reader quotas let large
		// replies through without buffering the whole message or hitting XML size limits.
		BasicHttp.TransferMode = TransferMode.Streamed;
		BasicHttp.OpenTimeout = ReceiveTimeout;
		BasicHttp.ReceiveTimeout = ReceiveTimeout;
		BasicHttp.SendTimeout = ReceiveTimeout;
		BasicHttp.MaxReceivedMessageSize = long.MaxValue;
		BasicHttp.UseDefaultWebProxy = true;
		BasicHttp.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
		// Transport mode makes the binding produce an HTTPS transport element, which the Find call
		// below depends on; with another mode Find would return null and setting Proxy would
		// throw.
		BasicHttp.Security = new BasicHttpSecurity()
		{
			Mode = BasicHttpSecurityMode.Transport,
			Transport = new HttpTransportSecurity()
			{
				ClientCredentialType = HttpClientCredentialType.None,
				ProxyCredentialType = HttpProxyCredentialType.None,
			},
			Message = new BasicHttpMessageSecurity()
			{
				ClientCredentialType = BasicHttpMessageCredentialType.UserName,
			},
		};
		var Binding = new CustomBinding(BasicHttp);
		var HttpsTransport = Binding.Elements.Find<HttpsTransportBindingElement>();
		HttpsTransport.Proxy = WebProxyFactory.SystemProxy;
		var EndpointAddress = new EndpointAddress(Uri);
		var Factory = new ChannelFactory<TService>(Binding, EndpointAddress);
		// The behavior must be added before CreateChannel, because CreateChannel opens the factory
		// and that is when endpoint behaviors are applied.
		UseLeapHeaders(Factory, ApiClient);
		return Factory.CreateChannel();
	}

	static void UseLeapHeaders<TService>(ChannelFactory<TService> Factory, IApiClient ApiClient)
	{
		var Behaviour = new UseLeapHeadersEndpointBehavior(ApiClient);
		Factory.Endpoint.EndpointBehaviors.Add(Behaviour);
	}

	class UseLeapHeadersEndpointBehavior : IEndpointBehavior
	{
		protected IApiClient ApiClient { get; }

		public UseLeapHeadersEndpointBehavior(IApiClient ApiClient)
		{
			this.ApiClient = ApiClient;
		}

		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			clientRuntime.ClientMessageInspectors.Add(new UseLeapHeadersClientMessageInspector(ApiClient));
		}

		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

		public void Validate(ServiceEndpoint endpoint) { }
	}

	class UseLeapHeadersClientMessageInspector : IClientMessageInspector
	{
		protected IApiClient ApiClient { get; }

		public UseLeapHeadersClientMessageInspector(IApiClient ApiClient)
		{
			this.ApiClient = ApiClient;
		}

		public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState) { }

		public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel)
		{
			// Runs for every outgoing message, so each call fetches the access token anew rather
			// than reusing an earlier one.
			var Token = ApiClient.GetAccessToken().Token;
			var NewRequestProperties = new HttpRequestMessageProperty();
			NewRequestProperties.AppendLeapHeaders(Token);
			// A fresh HttpRequestMessageProperty replaces any already on the message, so only the
			// headers appended here are sent through this property.
			request.Properties[HttpRequestMessageProperty.Name] = NewRequestProperties;
			// Null correlation state, since AfterReceiveReply inspects nothing.
			return null;
		}
	}
}
