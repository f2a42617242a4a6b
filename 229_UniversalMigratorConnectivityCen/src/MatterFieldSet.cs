/*
 * Holds one generic value for each matter field, from client contact and dates to practice area,
 * each required at creation, and can flatten them into one list.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase {
	public record MatterFieldSet<TField, TOption> : FieldSet<TField, TOption> {
		public required TField ClientContact_Id {
			get;
			init;
		}
		public required TField Subject {
			get;
			init;
		}
		public required TField Description {
			get;
			init;
		}
		public required TField ReferenceCode_Custom {
			get;
			init;
		}
		public required TField Stage {
			get;
			init;
		}
		public required TField Opened_At {
			get;
			init;
		}
		public required TField Closed_At {
			get;
			init;
		}
		public required TField PracticeArea {
			get;
			init;
		}
		/// <summary>
		/// Builds a fresh list on each call, base values first, then these eight in the order added
		/// below, so each field keeps the same position.
		/// </summary>
		public override List<TField> ToList() {
			List<TField> List = [];
			List.AddRange(base.ToList());
			List.Add(ClientContact_Id);
			List.Add(Subject);
			List.Add(Description);
			List.Add(ReferenceCode_Custom);
			List.Add(Stage);
			List.Add(Opened_At);
			List.Add(Closed_At);
			List.Add(PracticeArea);
			return List;
		}
	}
}
