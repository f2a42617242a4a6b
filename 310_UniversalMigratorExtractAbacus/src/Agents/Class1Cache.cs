/*
 * Adds no members and only passes ClassConstants.Class1 to the LawCodeTypeCache base constructor.
 */
using System.Collections.Immutable;

using UniversalMigrator.Extract.Abacus.Xml;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class Class1Cache : LawCodeTypeCache
{
	public Class1Cache() : base(ClassConstants.Class1) { }
}
