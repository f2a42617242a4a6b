/*
 * Group membership row for one user, built by UserGroupEndpoint from raw items.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record UserGroupJson : JsonRecord
    {
		public String UserId { get; init; }
		public String GroupId { get; init; }
		public String GroupName { get; init; }
    }
}
