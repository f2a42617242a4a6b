/*
 * Exposes DocumentFolderApiQuery2, the cursor-based folder query, under the general name.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFolderApiQuery : DocumentFolderApiQuery2;
