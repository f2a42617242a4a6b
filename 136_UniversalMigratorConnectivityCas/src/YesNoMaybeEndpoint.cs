/*
 * Query endpoint for string-keyed YesNoMaybeJson records, adding no members of its own.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class YesNoMaybeEndpoint : QueryEndpoint<YesNoMaybeJson, string>;
