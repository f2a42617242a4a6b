/*
 * Holds one generic value per note field: the description plus the contact, matter and user it
 * points to.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase {
	public record NoteFieldSet<TField, TOption> : FieldSet<TField, TOption> {
		public required TField Description {
			get;
			init;
		}
		public required TField ContactId {
			get;
			init;
		}
		public required TField MatterId {
			get;
			init;
		}
		public required TField UserId {
			get;
			init;
		}

		/// <summary>
		/// Base values come first, then these four in a fixed order.
		/// </summary>
		public override List<TField> ToList() {
			List<TField> List = [];
			List.AddRange(base.ToList());
			List.Add(Description);
			List.Add(ContactId);
			List.Add(MatterId);
			List.Add(UserId);
			return List;
		}
	}
}
