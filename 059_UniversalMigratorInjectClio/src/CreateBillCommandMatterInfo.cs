/*
 * Holds the matter id for a bill request and writes it under the single key matter.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Clio
{
	public class CreateBillCommandMatterInfo : DisplayClass
	{
		public long? Matter_Id { get; set; }

		/// <summary>
		/// A null Matter_Id is written as an empty string, not omitted.
		/// </summary>
		public void ToDictionary(IDictionary<string, string> Container)
		{
			Container["matter"] = $"{this.Matter_Id}";
		}

		public void FromMatter(CYNOVIA.Clio.Entities.Json.MatterJson Matter)
		{
			this.Matter_Id = Matter.Id;
		}
	}
}
