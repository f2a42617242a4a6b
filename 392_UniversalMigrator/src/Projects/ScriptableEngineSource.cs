/*
 * An abstract display record whose subclasses supply a sequence of types through GetTypes.
 */
using Framework.Console;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Framework.Compilation;
using UniversalMigrator.Content;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Projects;

public abstract record ScriptableEngineSource	: DisplayRecord
{
	public abstract IEnumerable<Type> GetTypes();
}
