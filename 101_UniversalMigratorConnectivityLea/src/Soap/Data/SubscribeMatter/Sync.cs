/*
 * Represents one Sync XML element for a matter: the matter, its persons, cards, documents, tasks,
 * folders and appointments as child elements, an untyped Searches element, and the matter id from
 * the matterId attribute. Each part is set once through an init accessor into a readonly backing
 * field. Printing, hashing and equality handle DisplayRecord's part first and then go only as deep
 * as each part's own ToString, GetHashCode and Equals; the copy constructor shares the same part
 * instances rather than cloning them.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot("Sync")]
public record Sync :
	DisplayRecord
{
	/// <summary>
	/// Fixing the contract to Sync keeps a Sync from equalling another record type with the same
	/// base values.
	/// </summary>
	protected override Type EqualityContract =>
		typeof(Sync);

	private readonly Matter Matter0;
	[XmlElement("Matter")]
	public Matter Matter
	{
		get => Matter0;
		init => Matter0 = value;
	}

	private readonly Persons Persons0;
	[XmlElement("Persons")]
	public Persons Persons
	{
		get => Persons0;
		init => Persons0 = value;
	}

	private readonly Cards Cards0;
	[XmlElement("Cards")]
	public Cards Cards
	{
		get => Cards0;
		init => Cards0 = value;
	}

	private readonly Documents Documents0;
	[XmlElement("Documents")]
	public Documents Documents
	{
		get => Documents0;
		init => Documents0 = value;
	}

	/// <summary>
	/// Typed as Object, so hashing and equality dispatch to whatever runtime type it holds.
	/// </summary>
	private readonly Object Searches0;
	[XmlElement("Searches")]
	public Object Searches
	{
		get => Searches0;
		init => Searches0 = value;
	}

	private readonly Tasks Tasks0;
	[XmlElement("Tasks")]
	public Tasks Tasks
	{
		get => Tasks0;
		init => Tasks0 = value;
	}

	private readonly Folders Folders0;
	[XmlElement("Folders")]
	public Folders Folders
	{
		get => Folders0;
		init => Folders0 = value;
	}

	private readonly Appointments Appointments0;
	[XmlElement("Appointments")]
	public Appointments Appointments
	{
		get => Appointments0;
		init => Appointments0 = value;
	}

	/// <summary>
	/// Read from the matterId attribute of the Sync element rather than from a child element.
	/// </summary>
	private readonly String MatterId0;
	[XmlAttribute("matterId")]
	public String MatterId
	{
		get => MatterId0;
		init => MatterId0 = value;
	}

	public override String ToString()
	{
		StringBuilder Builder = new StringBuilder();
		Builder.Append("Sync");
		Builder.Append(" {");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}

	/// <summary>
	/// Each part is printed with its own ToString, so nested records show their full contents and a
	/// null part prints as nothing.
	/// </summary>
	protected override Boolean PrintMembers(StringBuilder Builder)
	{
		if (base.PrintMembers(Builder))
			Builder.Append(", ");
		Builder.Append("Matter");
		Builder.Append(" = ");
		Builder.Append(this.Matter);
		Builder.Append(", ");
		Builder.Append("Persons");
		Builder.Append(" = ");
		Builder.Append(this.Persons);
		Builder.Append(", ");
		Builder.Append("Cards");
		Builder.Append(" = ");
		Builder.Append(this.Cards);
		Builder.Append(", ");
		Builder.Append("Documents");
		Builder.Append(" = ");
		Builder.Append(this.Documents);
		Builder.Append(", ");
		Builder.Append("Searches");
		Builder.Append(" = ");
		Builder.Append(this.Searches);
		Builder.Append(", ");
		Builder.Append("Tasks");
		Builder.Append(" = ");
		Builder.Append(this.Tasks);
		Builder.Append(", ");
		Builder.Append("Folders");
		Builder.Append(" = ");
		Builder.Append(this.Folders);
		Builder.Append(", ");
		Builder.Append("Appointments");
		Builder.Append(" = ");
		Builder.Append(this.Appointments);
		Builder.Append(", ");
		Builder.Append("MatterId");
		Builder.Append(" = ");
		Builder.Append(this.MatterId);
		return true;
	}

	/// <summary>
	/// Same running multiply-and-add as the other records over all nine parts; a null part adds 0.
	/// </summary>
	public override Int32 GetHashCode() =>
		((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Matter>.Default.GetHashCode(this.Matter0)) * -1521134295 + EqualityComparer<Persons>.Default.GetHashCode(this.Persons0)) * -1521134295 + EqualityComparer<Cards>.Default.GetHashCode(this.Cards0)) * -1521134295 + EqualityComparer<Documents>.Default.GetHashCode(this.Documents0)) * -1521134295 + EqualityComparer<Object>.Default.GetHashCode(this.Searches0)) * -1521134295 + EqualityComparer<Tasks>.Default.GetHashCode(this.Tasks0)) * -1521134295 + EqualityComparer<Folders>.Default.GetHashCode(this.Folders0)) * -1521134295 + EqualityComparer<Appointments>.Default.GetHashCode(this.Appointments0)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.MatterId0);

	/// <summary>
	/// Compares each part with its own Equals after the base check, stopping at the first mismatch.
	/// </summary>
	public virtual Boolean Equals(Sync Other) =>
		((Object)this == (Object)Other || ((((((((base.Equals((DisplayRecord)Other) && EqualityComparer<Matter>.Default.Equals(this.Matter0, Other.Matter0)) && EqualityComparer<Persons>.Default.Equals(this.Persons0, Other.Persons0)) && EqualityComparer<Cards>.Default.Equals(this.Cards0, Other.Cards0)) && EqualityComparer<Documents>.Default.Equals(this.Documents0, Other.Documents0)) && EqualityComparer<Object>.Default.Equals(this.Searches0, Other.Searches0)) && EqualityComparer<Tasks>.Default.Equals(this.Tasks0, Other.Tasks0)) && EqualityComparer<Folders>.Default.Equals(this.Folders0, Other.Folders0)) && EqualityComparer<Appointments>.Default.Equals(this.Appointments0, Other.Appointments0)) && EqualityComparer<String>.Default.Equals(this.MatterId0, Other.MatterId0));

	/// <summary>
	/// Copies references only, so an object made with a with-expression shares its Matter, Cards
	/// and other parts with the original.
	/// </summary>
	protected Sync(Sync Original) : base(Original)
	{
		this.Matter0 = Original.Matter0;
		this.Persons0 = Original.Persons0;
		this.Cards0 = Original.Cards0;
		this.Documents0 = Original.Documents0;
		this.Searches0 = Original.Searches0;
		this.Tasks0 = Original.Tasks0;
		this.Folders0 = Original.Folders0;
		this.Appointments0 = Original.Appointments0;
		this.MatterId0 = Original.MatterId0;
	}

	/// <summary>
	/// Needed by XmlSerializer, which creates the object before filling it from the element.
	/// </summary>
	public Sync()  : base()
	{
	}
}
