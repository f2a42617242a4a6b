/*
 * Holds the user data through the FirstOrDefault form of AsyncValue, which is fed by
 * UserDataApiQuery.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class UserDataApiCache : 
	AsyncValue<UserDataJson>.FirstOrDefault<UserDataApiQuery>;
