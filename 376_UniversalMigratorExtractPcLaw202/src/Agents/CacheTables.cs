// The text of these tables is not in this repository: the table and column names under which the
// caches kept their records in a database. Each constant gives its own name.
namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
	internal partial class ActivityTemplateCache
	{
		/// <summary>
		/// nameof yields the identifier's own text, so ActivityTemplates holds "ActivityTemplates";
		/// because it is private, only the other parts of ActivityTemplateCache can see it.
		/// </summary>
		private const string ActivityTemplates = nameof(ActivityTemplates);
		/// <summary>
		/// Id is public, so code outside reads it as ActivityTemplateCache.Id; every cache below
		/// declares its own Id with the same text "Id", and each is reached through its own class
		/// name.
		/// </summary>
		public const string Id = nameof(Id);
	}

	internal partial class ContactAddressCache
	{
		private const string ContactAddresses = nameof(ContactAddresses);
		public const string Id = nameof(Id);
	}

	internal partial class ContactCache
	{
		private const string Contacts = nameof(Contacts);
		public const string Id = nameof(Id);
	}

	internal partial class ContactRoleCache
	{
		private const string ContactRoles = nameof(ContactRoles);
		public const string Id = nameof(Id);
	}

	internal partial class CustomFieldGroupXmlCache
	{
		/// <summary>
		/// CustomFieldGroupXmlCache declares only Id here, with no private table-name constant
		/// beside it.
		/// </summary>
		public const string Id = nameof(Id);
	}

	internal partial class DiaryCategoryCache
	{
		private const string DiaryCategories = nameof(DiaryCategories);
		public const string Id = nameof(Id);
	}

	internal partial class DiaryParticipatingContactCache
	{
		private const string DiaryParticipatingContacts = nameof(DiaryParticipatingContacts);
		public const string Id = nameof(Id);
	}

	internal partial class DiaryParticipatingUserCache
	{
		private const string DiaryParticipatingUsers = nameof(DiaryParticipatingUsers);
		public const string Id = nameof(Id);
	}

	internal partial class DocumentCategoryCache
	{
		private const string DocumentCategories = nameof(DocumentCategories);
		public const string Id = nameof(Id);
	}

	internal partial class InvoicePaymentCache
	{
		/// <summary>
		/// InvoicePaymentCache likewise has only Id in this part.
		/// </summary>
		public const string Id = nameof(Id);
	}

	internal partial class UserCache
	{
		private const string Users = nameof(Users);
		public const string Id = nameof(Id);
	}
}
