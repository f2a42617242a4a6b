/*
 * Handles PrecedentFile items for the Affinity extraction, but the conversion stops at once with
 * yield break, so each item produces no packets.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Affinity.Agents
{
	using _____ELEMENT_TYPE =  PrecedentFile;
	using _____INPUT_TYPE =  IAsyncEnumerable<object>;

	internal class PrecedentFileAgent : Agent
		<_____ELEMENT_TYPE, Include_Any>
	{
		/// <summary>
		/// Both include settings are required and init-only, so they must be set when the agent is
		/// created, and only this class and derived classes can read them.
		/// </summary>
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

		protected override async IAsyncEnumerable< object>ConvertItemAsync(_____ELEMENT_TYPE Input, QueryExtractorInputContext InputContext)
		{
			yield break;
		}
	}
}
