/*
 * Raw role item as the API returns it; its Id comes from JsonRecord<string>, and its debugger
 * display appends Name after the base data.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    internal record UserRoleJsonRaw : JsonRecord<string>
    {
		public String Name { get; init; }
		public String Type { get; init; }
		public bool Active { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name);
        }
    }
}
