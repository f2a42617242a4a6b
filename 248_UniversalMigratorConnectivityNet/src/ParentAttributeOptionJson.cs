using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// One lookup option. Its identity through IHasId is Key, while record equality compares all four
/// members.
/// </summary>
public record ParentAttributeOptionJson : JsonRecord, IHasId<string>
{
	/// <summary>
	/// Attribute Option value e.g. <c>&quot;ACTIVE (PM)&quot;</c>
	/// </summary>
	public string Key { get; init; } = Defaults.Text;

	/// <summary>
	/// When true, the debugger display shows the option as not enabled.
	/// </summary>
	public bool Hold { get; init; }

	/// <summary>
	/// Compound display name containing this <see cref="Key">attribute option value</see>
	/// and a description e.g. <c>&quot;ACTIVE (PM) - Active (Projects)&quot;</c>.
	/// </summary>
	public string Description { get; init; } = Defaults.Text;

	/// <summary>
	/// Defaults to the shared default text, like Key and Description, rather than to null.
	/// </summary>
	public string Defaulting { get; init; } = Defaults.Text;

	/// <inheritdoc cref="IHasId.Id"/>
	string IHasId<string>.Id => Key;

	/// <inheritdoc cref="IDebuggerDisplayRecord.GetDebuggerDisplayBuilder(DisplayBuilder)"/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		       .Id.Add(Key)
		          .Data.Add(Description)
		          .Status.IsNotEnabled(Hold);

	/// <summary>
	/// Full <see cref="ToString()"/> of me including type and all member values.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append($"{nameof(ParentAttributeOptionJson)} {{");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	} //ToString()

	/// <summary>Prints the members of <see cref="ParentAttributeOptionJson" />.</summary>
	/// <value>
	/// <see langword="true" /> if the type has members that were printed to the builder; otherwise, <see langword="false" />.
	/// </value>
	/// <remarks><inheritdoc cref="PrintMembers(StringBuilder)"/></remarks>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// Members print in declaration order after any base members; keep this order in step with
		// Equals and GetHashCode.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Key = ");
		builder.Append(Key);
		builder.Append(", Hold = ");
		builder.Append(Hold.ToString());
		builder.Append(", Description = ");
		builder.Append(Description);
		builder.Append(", Defaulting = ");
		builder.Append(Defaulting);
		return true;
	} //PrintMembers()

	/// <inheritdoc cref="object.GetHashCode()"/>
	public override int GetHashCode()
	{
		// Each step multiplies the running hash and then adds the next member, so reordering the
		// members changes the hash values.
		return (((base.GetHashCode() * -1521134295
		       + EqualityComparer<string>.Default.GetHashCode(Key)) * -1521134295
		       + EqualityComparer<bool>.Default.GetHashCode(Hold)) * -1521134295
		       + EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295
		       + EqualityComparer<string>.Default.GetHashCode(Defaulting);
	} //GetHashCode()

	/// <inheritdoc cref="object.Equals(object)"/>
	public virtual bool Equals(ParentAttributeOptionJson? other)
	{
		// Key, Hold, Description and Defaulting must all match for two options to be equal, so
		// options sharing a Key can still differ.
		return ((object) this == other)
		    || (base.Equals(other)
		     && EqualityComparer<string>.Default.Equals(Key, other.Key)
		     && EqualityComparer<bool>.Default.Equals(Hold, other.Hold)
		     && EqualityComparer<string>.Default.Equals(Description, other.Description)
		     && EqualityComparer<string>.Default.Equals(Defaulting, other.Defaulting));
	} //Equals()

	/// <summary>Initializes a new instance of the <see cref="ParentAttributeOptionJson" /> record.</summary>
	/// <param name="original">The <see cref="ParentAttributeOptionJson" /> record to copy.</param>
	protected ParentAttributeOptionJson(ParentAttributeOptionJson original)
		: base(original)
	{
		// Used by with expressions; any new member must be copied here too.
		Key         = original.Key;
		Hold        = original.Hold;
		Description = original.Description;
		Defaulting  = original.Defaulting;
	} //Copy Constructor

	/// <summary>Initializes a new instance of the <see cref="ParentAttributeOptionJson" /> record.</summary>
	/// <remarks>
	/// Default parameterless constructor for <see cref="ParentAttributeOptionJson" /> record member initialization.
	/// </remarks>
	public ParentAttributeOptionJson()
		: base() { }
} //Record ParentAttributeOptionJson
