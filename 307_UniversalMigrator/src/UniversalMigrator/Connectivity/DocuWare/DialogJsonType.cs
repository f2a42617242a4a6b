/*
 * Names the kinds of dialog; Unknown is zero, the value of an unset field.
 */
namespace UniversalMigrator.Connectivity.DocuWare {
	public enum DialogJsonType {

		Unknown,
		ResultTree,
		InfoDialog,
		Search,
		Store,
		ResultList,

	}

}
