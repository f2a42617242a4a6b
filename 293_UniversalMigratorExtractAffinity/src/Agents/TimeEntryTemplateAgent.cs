/*
 * Turns each TimeEntryTemplate into one TimeActivityTemplatePacket, but only when the
 * Include_TimeActivityTemplate flag is on. The category type cache supplies the reference code and
 * display order. When the cache has no entry, or a null one, the reference code stays a Guid()
 * value and the order stays null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Affinity.Agents
{
	using _____ELEMENT_TYPE =  TimeEntryTemplate;
	using _____INPUT_TYPE =  IAsyncEnumerable<object>;

	internal class TimeEntryTemplateAgent : Agent
		<_____ELEMENT_TYPE, Include_Any>
	{
		public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
		public required TimeEntryCategoryTypeCache Cache { protected get; init; }

		protected override async IAsyncEnumerable< object>ConvertItemAsync(_____ELEMENT_TYPE Input, QueryExtractorInputContext InputContext)
		{
			// The flag defaults to false, so if it is not set, every template is skipped.
			if (!FlagOptions.IsEnabled(Include_TimeActivityTemplate, false)) 
				yield break;
			
			// A null Id falls back to a Guid() value. The reference code starts as its own
			// separate Guid() value.
			string _ID     = Input.Id ?? Guid();
			string _ReferenceCode = Guid();

			long? _Order = null;

			if(Cache.ById.TryGetValue(Input.CategoryType_Id, out var Type) && Type != null) 
			{
				_ReferenceCode = Type.Description;
				_Order = Type.DisplayOrder;
			} 
			
			var Packet = new Frame<TimeActivityTemplatePacket>
				{
					Original =
					{
						Id = _ID,
						DisplayOrder = _Order,
						ReferenceCode = _ReferenceCode,
						Description = Input.Description,
					},
				};

			Packet.Source.Content = SerializeToString(Input);
			yield return Packet.Create();
			yield break;
		}
	}
}
