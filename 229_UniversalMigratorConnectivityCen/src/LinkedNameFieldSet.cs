/*
 * Holds one generic value per field linking a matter and a contact through a role; all five must
 * be set when the record is created.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase {
	public record LinkedNameFieldSet<TField, TOption> : FieldSet<TField, TOption> {
		public required TField Matter_Name {
			get;
			init;
		}
		public required TField Matter_Id {
			get;
			init;
		}
		public required TField Contact_Name {
			get;
			init;
		}
		public required TField Contact_Id {
			get;
			init;
		}
		public required TField Role {
			get;
			init;
		}
		/// <summary>
		/// Returns a new list: inherited values first, then the five below in this fixed order.
		/// </summary>
		public override List<TField> ToList() {
			List<TField> List = [];
			List.AddRange(base.ToList());
			List.Add(Matter_Name);
			List.Add(Matter_Id);
			List.Add(Contact_Name);
			List.Add(Contact_Id);
			List.Add(Role);
			return List;
		}
	}
}
