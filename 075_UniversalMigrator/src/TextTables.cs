// The texts of these tables (the sign-in form's address and the route it lands on, the list routes
// and form field names of the site's JSON services and the page that carries its anti-forgery token)
// are not in this repository: each member gives its own name.

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
	internal static class Authentication
	{
		public const string BaseAddress = nameof(BaseAddress);
		public const string PostPath = nameof(PostPath);
		public const string ExpectedRequestUriContainsElement = nameof(ExpectedRequestUriContainsElement);
	}
}

namespace Weltalor.Endpoints
{
	public static class Json
	{
		public const string FilterField = nameof(FilterField);
		public const string Pagination = nameof(Pagination);
		public const string PageSizeField = nameof(PageSizeField);
		public const string ValueField = nameof(ValueField);
		public const string RuleField = nameof(RuleField);

		public static class Matter
		{
			public const string Family = nameof(Family);
			public const string CustomFieldDefinition = nameof(CustomFieldDefinition);

			public static class ParticipatingContacts
			{
				public const string Family = nameof(Family);
			}
		}

		public static class Payments
		{
			public const string Family = nameof(Family);
		}

		public static class Person
		{
			public const string Family = nameof(Family);
			public const string CustomFieldDefinition = nameof(CustomFieldDefinition);
		}

		public static class TimeActivity
		{
			public const string Family = nameof(Family);
		}

		public static class User
		{
			public const string Family = nameof(Family);
		}
	}

	public static class Verification
	{
		public const string UnofficialPracticePantherEndpoint = nameof(UnofficialPracticePantherEndpoint);
	}
}
