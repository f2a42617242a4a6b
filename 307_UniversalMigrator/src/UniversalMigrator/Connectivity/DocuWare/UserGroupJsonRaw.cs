/*
 * Raw group list item; the endpoint maps its Id and Name but drops Active.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    internal record UserGroupJsonRaw : JsonRecord<string>
    {
		public String Name { get; init; }
		public bool Active { get; init; }
    }
}
