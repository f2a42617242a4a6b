/*
 * Binds the generic TableEndpoint to ClientCustomFieldDefinitionJson rows without adding members.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class ClientCustomFieldDefinitionEndpoint : TableEndpoint<ClientCustomFieldDefinitionJson>
{
}
