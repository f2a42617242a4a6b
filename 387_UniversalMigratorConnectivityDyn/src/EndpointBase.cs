/*
 * Empty abstract endpoint base that inherits DisplayClass and adds no members.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class EndpointBase : DisplayClass
{

}
