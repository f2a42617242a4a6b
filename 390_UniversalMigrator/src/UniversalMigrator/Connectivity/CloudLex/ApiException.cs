/*
 * An exception type for API errors that adds no members to Exception.
 */
using System;

namespace UniversalMigrator.Connectivity.CloudLex;

public class ApiException : Exception
{
}
