/*
 * Declares one column-header agent for each source CSV: users, document categories,
 * client/matters, document file versions and document file attributes. Each pairs a Return type
 * that receives the file's headers with an Include type that names the file's full path. All
 * behaviour is inherited from ColumnHeaderAgent.
 */
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Engine;
using Framework;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

internal class ClientMatter_Header()
    : ColumnHeaderAgent
    <Return_ClientMatterCsv_ColumnHeaders, Include_ClientMatterCsv_FullPath>;

internal class DocumentFileVersion_Header()
    : ColumnHeaderAgent
    <Return_DocumentFileVersionCsv_ColumnHeaders, Include_DocumentFileVersionCsv_FullPath>;

internal class DocumentFileAttribute_Header()
    : ColumnHeaderAgent
    <Return_DocumentFileAttributeCsv_ColumnHeaders,
        Include_DocumentFileAttributeCsv_FullPath>;

internal class DocumentCategory_Header()
    : ColumnHeaderAgent
    <Return_DocumentCategoryCsv_ColumnHeaders, Include_DocumentCategoryCsv_FullPath>;

internal class User_Header()
    : ColumnHeaderAgent
    <Return_UserCsv_ColumnHeaders, Include_UserCsv_FullPath>;
