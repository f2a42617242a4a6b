/*
 * Turns a nullable stored entity type code into an EntityKind.
 */
using System.Diagnostics.CodeAnalysis;

using UniversalMigrator.Storage.PracticeManagement;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class EntityKinds
{
	public static EntityKind Parse(long? Input)
	{
		// Null, and any code other than 0, 1 or 2 (such as 7), gives Unknown.
		return Input switch
		{
			   0L => EntityKind.Person,
			   1L => EntityKind.Company,
			   2L => EntityKind.Group,
			_/*_*/=> EntityKind.Unknown
		};
	}
}
