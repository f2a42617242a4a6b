/*
 * Holds a contact's kind and name parts, and derives display names and parsed name parts from
 * them. FirstName_Computed, LastName_Computed and FullName_Computed return
 * MissingRecords.Blank.Name instead of a blank string. FullName_Parse falls back to parsing
 * FullName only when no part is stored. The static ParseName decides whether free text is a
 * company, a person or neither and fills the parts. ParsePersonName always reads the text as a
 * person.
 */
namespace UniversalMigrator.Storage;

public class ContactPacket : Packet, IKind<ContactPacketKind> {
	public ContactPacketKind Kind { get; set; }
	public string Title { get; set; } = "";
	public string FullName { get; set; } = "";
	public string FirstName { get; set; } = "";
	public string LastName { get; set; } = "";
	public string MiddleName { get; set; } = "";
	public string Prefix { get; set; } = "";
	public string Suffix { get; set; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddCondition(FullName.IsNotBlank(), FullName, (object)new[] { FirstName, MiddleName, LastName });

	public string FirstName_Computed() {
		string retval = FirstName;
		if (retval.IsBlank()) {
			retval = MissingRecords.Blank.Name;
		}

		return retval;
	}

	public string LastName_Computed() {
		string retval = LastName;
		if (retval.IsBlank()) {
			retval = MissingRecords.Blank.Name;
		}

		return retval;
	}

	/// <summary>
	/// For Person kind, the stored FullName is ignored and the name is rebuilt from the parts, in
	/// first-middle-last order with all fields unless told otherwise. Other kinds use FullName as
	/// stored. For example, a Company with an empty FullName returns the blank placeholder.
	/// </summary>
	public string FullName_Computed(PersonNameFormat? PersonNameFormat = null, PersonNameFields Fields = PersonNameFields.All) {
		string retval = FullName;
		if (Kind == ContactPacketKind.Person) {
			// Middle is passed as a one-element collection holding MiddleName, even when
			// MiddleName is blank.
			PersonName pn = new() {
				Prefix = Prefix,
				First = FirstName,
				Middle = [MiddleName],
				Last = LastName,
				Suffix = Suffix
			};
			retval = (PersonNameFormat ?? PersonNameFormats.FirstMiddleLast).FormatName(pn, Fields);
		}

		if (retval.IsBlank()) {
			retval = MissingRecords.Blank.Name;
		}

		return retval;
	}

	/// <summary>
	/// Returns the stored parts unless all three are blank, and only then parses FullName with
	/// UserPacket.ParseName. A single stored part, such as LastName alone, stops parsing, and the
	/// other two come back blank.
	/// </summary>
	public void FullName_Parse(out string FirstName, out string MiddleName, out string LastName) {
		FirstName = this.FirstName;
		MiddleName = this.MiddleName;
		LastName = this.LastName;
		if (FirstName.IsBlank() && MiddleName.IsBlank() && LastName.IsBlank()) {
			UserPacket.ParseName(FullName, out FirstName, out MiddleName, out LastName);
		}
	}

	/// <summary>
	/// Reports Person whatever the text looks like. If the parser returns null, every part stays
	/// empty.
	/// </summary>
	public static void ParsePersonName(string FullName, out ContactPacketKind Type, out string Prefix, out string First, out string Middle, out string Last, out string Suffix) {
		Type = ContactPacketKind.Person;
		Prefix = "";
		First = "";
		Middle = "";
		Last = "";
		Suffix = "";
		PersonName? pnp = EntityName.ParsePersonName(FullName);
		if (pnp != null) {
			Prefix = pnp.Prefix;
			First = pnp.First;
			Middle = pnp.MiddleString();
			Last = pnp.Last;
			Suffix = pnp.Suffix;
		}
	}

	/// <summary>
	/// Company names are still split into person parts through ParsePersonName, but its Person kind
	/// is discarded, so Kind stays Company. A null parse, or any result that is neither company nor
	/// person, gives Unknown with all parts empty.
	/// </summary>
	public static void ParseName(string FullName, out ContactPacketKind Kind, out string Prefix, out string First, out string Middle, out string Last, out string Suffix) {
		Kind = ContactPacketKind.Unknown;
		Prefix = "";
		First = "";
		Middle = "";
		Last = "";
		Suffix = "";
		EntityName? en = EntityName.Parse(FullName);
		if (en is CompanyName) {
			Kind = ContactPacketKind.Company;
			ParsePersonName(FullName, out _, out Prefix, out First, out Middle, out Last, out Suffix);
		} else if (en is PersonName pn) {
			Kind = ContactPacketKind.Person;
			Prefix = pn.Prefix;
			First = pn.First;
			Middle = pn.MiddleString();
			Last = pn.Last;
			Suffix = pn.Suffix;
		} else {
			Kind = ContactPacketKind.Unknown;
		}
	}
}
