/*
 * Base type GetAsync returns for either communication reply shape.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CenterBase;

public record CommunicationJson
	: FileSystemEntryJson;
