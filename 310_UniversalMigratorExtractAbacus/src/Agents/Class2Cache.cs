/*
 * Adds no members and only passes ClassConstants.Class2 to the LawCodeTypeCache base constructor.
 */
using System.Collections.Immutable;

using UniversalMigrator.Extract.Abacus.Xml;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class Class2Cache : LawCodeTypeCache
{
	public Class2Cache() : base(ClassConstants.Class2) { }
}
