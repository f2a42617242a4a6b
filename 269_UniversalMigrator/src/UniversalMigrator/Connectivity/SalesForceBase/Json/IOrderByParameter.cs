/*
 * Lets an object supply its ordering clause as a string.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public interface IOrderByParameter
{
    string GetOrderByString();
}
