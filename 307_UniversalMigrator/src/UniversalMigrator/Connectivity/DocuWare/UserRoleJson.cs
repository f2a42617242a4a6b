/*
 * Role assignment row for one user, built by UserRoleEndpoint from a raw role item.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record UserRoleJson : JsonRecord
    {
		public String UserId { get; init; }
		public String RoleId { get; init; }
		public String RoleName { get; init; }
		public String RoleType { get; init; }

		/// <summary>
		/// Appends RoleName after the base display data, so roles read by name in the debugger.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.RoleName);
        }
    }
}
