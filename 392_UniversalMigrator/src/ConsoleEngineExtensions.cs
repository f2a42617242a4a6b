/*
 * Adds a chainable pipeline step that registers ScriptableEngineSource closed over the given
 * options type, returning what RegisterType returns.
 */
using System.Runtime.CompilerServices;
using Framework;
using Framework.Console;
using UniversalMigrator.License;
using UniversalMigrator.Projects;
using UniversalMigrator.Engine;
using UniversalMigrator.Engine.Launcher;

namespace UniversalMigrator
{
	public static class ConsoleEngineExtensions
	{

		public static ExtensionPipelineBuilder EngineIsScriptable<T>(this ExtensionPipelineBuilder This)
			where T : MigrationEngineOptionsBase
		{
			return This.RegisterType<ScriptableEngineSource<T>>();
		}
	}
}
