/*
 * Specializes the base contact endpoint for ContactJson records and this ApiClient.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public class ContactEndpoint : UniversalMigrator.Connectivity.DynamicsBase.ContactEndpointBase<ContactJson, ApiClient>;
