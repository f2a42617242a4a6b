/*
 * Names the version states of a document file; Unknown sits at zero as the default.
 */
namespace UniversalMigrator.Connectivity.DocuWare {
	public enum DocumentFileJsonVersionStatus {

		Unknown,
		Initial,
		InProgress,
		Automatic,
		Manual,
		Disable,

	}

}
