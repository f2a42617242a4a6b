using System.Net;
using System.Net.Sockets;
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Tests.Common.MerusCase;

/// <summary>
/// The MerusCase sign-in and caches against a local site that answers the service's lists from the
/// test's own data, at paths named after the members of the client's path table (whose text is not
/// in this repository), and that signs in only requests carrying the session cookie.
/// </summary>
public sealed class MerusCaseCachingTests : IDisposable
{
	private readonly HttpListener Listener = new();
	private readonly Shard Shard;

	public MerusCaseCachingTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		var HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		Shard = new Shard { Scheme = "http", HostName = HostName };
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose() => Listener.Close();

	private static readonly Dictionary<string, string> Replies = new()
	{
		["/UserItem"] = """{"User":{"Id":7,"Firm_Id":1,"Full_Name":"Ann Lee"},"Email":{"Email_Address":"ann@firm.test"}}""",
		["/MatterList"] = """[{"Id":5}]""",
		["/MatterItem/5"] = """{"Id":5,"CaseFile":{"Id":5,"BillTo_Contact_Id":11},"Applicant":{"Contact":{"Id":10}}}""",
		["/MatterParticipatingContactList/5"] = """[{"Id":1,"ContactId":12}]""",
		["/ContactItem/10"] = """{"Contact":{"Id":10,"First_Name":"Ann"},"Company":[{"Id":13}]}""",
		["/ContactItem/11"] = """{"Contact":{"Id":11,"Name":"Bill Co"}}""",
		["/ContactItem/12"] = """{"Contact":{"Id":12,"Name":"Witness"}}""",
		["/ContactItem/13"] = """{"Contact":{"Id":13,"Name":"Employer Inc"}}""",
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			var SignedIn = Context.Request.Cookies["Session"]?.Value == "s1";
			Context.Response.StatusCode = SignedIn ? 200 : 401;
			var Body = SignedIn ? Replies.GetValueOrDefault(Context.Request.Url!.AbsolutePath, "[]") : "";
			Context.Response.ContentType = "application/json";
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
			Context.Response.Close();
		}
	}

	private static SessionApiClientToken Session(string Value)
		=> SessionApiClientTokens.FromDictionary("test", new Dictionary<string, string> { ["Session"] = Value })!;

	[Fact]
	public async Task Contacts_GatheredFromMattersAndTheirLinks()
	{
		var Client = await ApiClient.FromSessionTokenAsync(Shard, Session("s1"));
		Assert.NotNull(Client);
		var ApiClients = new ApiClientInfoResults { DefaultClient = Client };
		var Matters = new MatterListApiCache { ApiClients = ApiClients };
		var Items = new MatterItemApiCache { ApiClients = ApiClients, Cache = Matters };
		var Contacts = new ContactItemApiCache
		{
			ApiClients = ApiClients,
			Cache1 = new ContactSearchApiCache { ApiClients = ApiClients, Include_Contact_Via_Search = new() },
			Cache2 = new PersonSyncApiCache { ApiClients = ApiClients },
			Cache3 = new CompanySyncApiCache { ApiClients = ApiClients },
			Cache4 = new MatterParticipatingContactApiCache { ApiClients = ApiClients, Cache = Matters },
			Cache5 = Items,
		};

		await Contacts.WaitForInitializationAsync();

		// The applicant, the bill-to and the participating contact come from the matter; the
		// applicant's company only from the applicant's own record, in a second pass.
		Assert.Equal([10L, 11L, 12L, 13L], Contacts.ById.Keys.Order());
	}

	[Fact]
	public async Task SignIn_RefusedWithoutSession()
	{
		Assert.Null(SessionApiClientTokens.FromDictionary("test", new Dictionary<string, string> { ["Other"] = "x" }));
		Assert.Null(await ApiClient.FromSessionTokenAsync(Shard, Session("expired")));
	}
}
