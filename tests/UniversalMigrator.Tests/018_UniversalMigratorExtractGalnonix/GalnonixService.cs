using System.Net.Http;
using System.Reflection;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Tests.Extract.Galnonix;

/// <summary>
/// What the extract and inject tests share: a client that sends through an in-memory service, and
/// the firm's preferences (whose correspondence e-mail names the signed-in user), which the service
/// answers at the shard's root with every member the record requires.
/// </summary>
internal static class GalnonixService
{
	public const string Preferences = """
		{"CorrespondenceInfo":{"Email":"ann@firm.test","SMS":""},"HasOfficeAccount":false,
		 "NameInfo":{"AvatarURL":"","DisplayName":"alee","FullName":"Ann Lee","SignatureURL":""},"OfficeInfo":{},
		 "OtherInfo":{"readOnly":false,"use2Factor":false},"PVQInfo":{},
		 "prefs":{"ActiveWorkDays":[],"AllowLiveChat":false,"AllowMultiTimer":false,"AutoCompleteMaxHelpItems":0,"AutoExpandActivityCodes":false,
		  "AutoFillCasefileClient":false,"AutoFillCasefileFromDescription":false,"AutoSpellCheckOnSave":false,"DashboardOrder":[],
		  "IncludeActivityCodeInDescription":false,"InstantDataValidation":false,"RememberLastCasefileOnScreens":false}}
		""";

	public static ApiClient Connect(HttpMessageHandler Service)
	{
		var Client = new ApiClient(new Shard { Name = "Test", Uri = "https://galnonix.test" }, new ApiClientToken { DeviceId = "d1", UserToken = "t1", OrganizationId = "o1" }, new ApiClientApplication { PartnerId = "p1" });
		typeof(ApiClient).GetField("<Client>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(Client, new HttpClient(Service).SendUsingHttpClient());
		return Client;
	}
}
