/*
 * Adds nothing, reusing the name, description and summary of ClientCategoryJson.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public record ClientCategory1Json : ClientCategoryJson {

}
