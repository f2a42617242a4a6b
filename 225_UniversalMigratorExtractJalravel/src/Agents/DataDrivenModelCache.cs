/*
 * Loads data-driven model definitions from the folder named by RootPath and serves them as an
 * async dictionary keyed by model id. Each value pairs the path of the source file with the parsed
 * model. The by-model and by-SQL-table caches take their values from this one, so definitions are
 * parsed here and only regrouped there.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
	using global::System.Threading.Tasks;
	using global::UniversalMigrator.Extract.Jalravel.Xml;
	
	using global::UniversalMigrator.Agents;
	using global::UniversalMigrator.Agents.Model;
	using global::UniversalMigrator.Agents.Model.Modifications;
	using global::UniversalMigrator.Agents.Model.Reconstruction;
	using global::UniversalMigrator.Data;
	using global::UniversalMigrator.Data.Attributes;
	using global::UniversalMigrator.Data.Attributes.Modifications;
	using global::UniversalMigrator.Data.Formats;
	using global::UniversalMigrator.Data.Models;
	using global::UniversalMigrator.Data.Models.Modifications;
	using global::UniversalMigrator.Storage;
	using global::UniversalMigrator.Storage.Modifications;
	using global::UniversalMigrator.Extensions;
	using global::UniversalMigrator.Extract.Jalravel.Legacy;
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	
	using global::UniversalMigrator.Data.Models.Internal;
	
	internal class DataDrivenModelCache : AsyncDictionary<string, (string ddPath, DataDrivenModel ddModel)>
	{
		/// <summary>
		/// This value must be set when the cache is created. Its getter is protected, so only this
		/// class and its subclasses read the configured root.
		/// </summary>
		public required Include_CustomFieldDefinition_RootPath RootPath
		{
			protected get;
			init;
		}
		
		/// <summary>
		/// Each definition is kept under its model id, beside the path of the file it was read from.
		/// </summary>
		protected override string GetId((string ddPath, DataDrivenModel ddModel) Input) => Input.ddModel.Id;

		protected override async IAsyncEnumerable<(string ddPath, DataDrivenModel ddModel)> GetValuesAsync()
		{
			// When TryJoinPath gives null, no pair is yielded and the cache stays empty rather
			// than failing.
			if (RootPath.TryJoinPath() is { } RootPathPath)
			{
				// Nothing is awaited here, and each pair is passed on in the order the parser
				// returns it.
				foreach ((string DdPath, DataDrivenModel DdModel) in DataDrivenModelParser.FromPath(RootPathPath))
				{
					yield return (DdPath, DdModel);
				}
			}
		}
	}
}
