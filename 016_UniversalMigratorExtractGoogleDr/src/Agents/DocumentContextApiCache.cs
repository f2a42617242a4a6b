/*
 * Names an AsyncArray of DocumentTreeContext filled from DocumentContextApiQuery, with no members
 * of its own.
 */
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

internal class DocumentContextApiCache : AsyncArray<DocumentTreeContext>.FromQuery<DocumentContextApiQuery>;
