/*
 * Exposes DocumentFileApiQuery1 unchanged under the general query name.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFileApiQuery : DocumentFileApiQuery1;
