using UniversalMigrator.Extract.EnterpriseAddressBook.Agents;

namespace UniversalMigrator.Extract.EnterpriseAddressBook
{
	internal class Localizer : OutputLocalizer
	{
		/// <summary>
		/// Display names of the agents whose name alone does not say what they read.
		/// </summary>
		protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
		{
			[typeof(PhoneAgent)] = "Contact Phone Numbers",
			[typeof(EmailAgent)] = "Contact Email Addresses",
		};
	}
}
