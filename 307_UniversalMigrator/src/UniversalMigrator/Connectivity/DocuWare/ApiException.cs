/*
 * An exception type that adds no members beyond Exception.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public class ApiException : Exception;
