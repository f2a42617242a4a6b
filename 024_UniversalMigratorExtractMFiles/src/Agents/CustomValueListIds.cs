/*
 * Defines one compile-time long constant, -500, inside an internal static class with no other
 * members.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Common.MFiles.Entities;

namespace UniversalMigrator.Extract.MFiles.Agents
{
	internal static class CustomValueListIds
	{
		public const long DocumentFileVersions = -500L;
	}
}
