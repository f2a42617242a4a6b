/*
 * Specializes the base task entry endpoint for TaskEntryJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class TaskEntryEndpoint : UniversalMigrator.Connectivity.DynamicsBase.TaskEntryEndpointBase<TaskEntryJson, ApiClient>;
