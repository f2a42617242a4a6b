/*
 * An exception type that adds no members of its own.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class ApiException : Exception
	{
	}
