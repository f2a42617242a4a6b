/*
 * Lets an object supply its limit clause as a string.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public interface ILimitParameter
{
    string GetLimitString();
}
