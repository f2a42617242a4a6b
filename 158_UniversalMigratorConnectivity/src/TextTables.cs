// The text of these tables is not in this repository: the service's sign-in and record paths, the
// parent type of calendar event types and the program's hidden resource strings. Each constant
// gives its own name, each accessor of the hidden string table gives empty text.

namespace SimpleLaw.Externally.API
{
	public static class Ouath
	{
		public const string Token = nameof(Token);
		public const string Authorize = nameof(Authorize);
	}
}

namespace simplelaw.API.Model
{
	public static class Activity
	{
		public const string Create = nameof(Create);
		public const string Get = nameof(Get);
	}
}

namespace UniversalMigrator.Connectivity.SimpleLaw
{
	public static class SimpleLawKeys
	{
		public const string Endpoint1 = nameof(Endpoint1);
		public const string Endpoint2 = nameof(Endpoint2);
		public const string Endpoint3 = nameof(Endpoint3);
		public const string Endpoint4 = nameof(Endpoint4);
		public const string Endpoint5 = nameof(Endpoint5);
		public const string Endpoint6 = nameof(Endpoint6);
		public const string Endpoint7 = nameof(Endpoint7);
		public const string Endpoint8 = nameof(Endpoint8);
		public const string GetCurrentUserFragment = nameof(GetCurrentUserFragment);
	}

	public partial record EventTypeRequestJson
	{
		public const string ParentType_CalendarEntry = nameof(ParentType_CalendarEntry);
	}
}

namespace Resources
{
	internal static class StringResources
	{
		public static string GetCachedString002() => string.Empty;
	}
}
