using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters
{
	/// <summary>
	/// Fresh ids for the records that the agents make where the legacy row names none.
	/// </summary>
	internal static class Data
	{
		public static string NewId() => Frame.NewId();

		public static class ContactPhoneNumberType
		{
			public static string NewId() => Frame.NewId();
		}

		public static class ContactPhoneNumberLocation
		{
			public static string NewId() => Frame.NewId();
		}

		public static class ContactPostalAddressType
		{
			public static string NewId() => Frame.NewId();
		}
	}
}

namespace UniversalMigrator.Data
{
	/// <summary>
	/// An id that stands in for one that the legacy row has lost.
	/// </summary>
	internal static class ExtractDataLoss
	{
		public static string Generate() => Frame.NewId();
	}
}
