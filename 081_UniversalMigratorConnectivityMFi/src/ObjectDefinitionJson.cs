/*
 * Object definition record used for elements of the object type list.
 */
namespace UniversalMigrator.Connectivity.MFiles;

public record ObjectDefinitionJson : ObjectDefinitionBaseJson;
