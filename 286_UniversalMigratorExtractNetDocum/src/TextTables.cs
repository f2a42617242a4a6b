// The text of these tables (the view link of a document the service cannot show, the category
// names and numbers of a missing parent, and the markers and stand-in values the agents write) is
// not in this repository: each constant gives its own name. Const.Empty is the empty text, as its
// name says.

namespace UniversalMigrator.Extract.NetDocuments
{
	internal static class MigrationsNetDocuments
	{
		public const string InvalidDocumentViewUrl = nameof(InvalidDocumentViewUrl);
		public const string NullParentCategoryDescription = nameof(NullParentCategoryDescription);
		public const string NullParentCategoryNumber = nameof(NullParentCategoryNumber);
	}

	internal abstract partial class Agent<TJson, TOptions>
	{
		protected const string Missing = nameof(Missing);
		protected const string UnknownValue = nameof(UnknownValue);
		protected const string RootCabinetMagicValue = nameof(RootCabinetMagicValue);
		protected const string RootWorkspaceMagicValue = nameof(RootWorkspaceMagicValue);
		protected const string RootCollabSpaceMagicValue = nameof(RootCollabSpaceMagicValue);
	}

	internal static class Const
	{
		public const string Empty = "";
	}
}
