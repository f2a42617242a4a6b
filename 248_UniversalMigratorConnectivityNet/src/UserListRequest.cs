/*
 * Carries only the repository id inherited from RepositoryIdRequest and adds no members of its
 * own.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record UserListRequest : RepositoryIdRequest;
