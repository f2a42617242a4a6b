// The names the localizer gives its agents; the translation tables that held them are not in this
// repository, so the English names stand here.
namespace Translations
{
	internal static class Namespaces
	{
		/// <summary>
		/// The translation table of one kind, made when first read.
		/// </summary>
		public static Lazy<T> T<T>() where T : new() => new(() => new T());
	}
}

namespace UniversalMigrator.Extract.LexWorkplace
{
	internal sealed class AuthLocalization
	{
		public string FriendlyName => "API Client Authentication";
	}

	internal sealed class InfoLocalization
	{
		public string FriendlyName => "Get API Client Information";
	}

	internal sealed class GroupLocalization
	{
		public string FriendlyName => "Users";
	}
}
