using System.Dynamic;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactPhoneNumberRequestJson : AddressRequestJson,  System.IEquatable<ContactPhoneNumberRequestJson>
{
	protected override System.Type EqualityContract
	{
	
		get => typeof(ContactPhoneNumberRequestJson);
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<ContactPhoneNumberJsonKind> m_Kind;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Kind))] [System.Text.Json.Serialization.JsonConverter(typeof(RequestJson.EnumConverter<ContactPhoneNumberJsonKind>))]
	public System.Text.Json.Optional<ContactPhoneNumberJsonKind> Kind
	{ 
      
		get => m_Kind;
     
	
		init => m_Kind = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Prefix;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Prefix))]
	public System.Text.Json.Optional<string> Prefix
	{ 
      
		get => m_Prefix;
     
	
		init => m_Prefix = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Value;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Value))]
	public System.Text.Json.Optional<string> Value
	{ 
      
		get => m_Value;
     
	
		init => m_Value = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Extension;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Extension))]
	public System.Text.Json.Optional<string> Extension
	{ 
      
		get => m_Extension;
     
	
		init => m_Extension = value;
	}

	protected override ExpandoObject GetNextContent()
	{
		return (base.GetNextContent() ?? new ExpandoObject())
			.AddProperty<ContactPhoneNumberJsonKind, string>(nameof(Kind),Kind,RequestJson.EnumConverter<ContactPhoneNumberJsonKind>.Convert,
				RequestJson.EnumConverter<ContactPhoneNumberJsonKind>.ConvertBack)
			.AddProperty(nameof(Prefix),Prefix)
			.AddProperty(nameof(Value),Value)
			.AddProperty(nameof(Extension),Extension);
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	public override string ToString()
	{
		System.Text.StringBuilder builder=new System.Text.StringBuilder();
		builder.Append("ContactPhoneNumberRequestJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		} 
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Kind = ");
		builder.Append(Kind);
		builder.Append(", ");
		builder.Append("Prefix = ");
		builder.Append(Prefix);
		builder.Append(", ");
		builder.Append("Value = ");
		builder.Append(Value);
		builder.Append(", ");
		builder.Append("Extension = ");
		builder.Append(Extension);
		return true;
	}

	public override int GetHashCode()
	{
		int hashCode = base.GetHashCode();
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<ContactPhoneNumberJsonKind>>.Default.GetHashCode(Kind);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Prefix);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Value);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Extension);
		return hashCode;
	}

	public virtual bool Equals(ContactPhoneNumberRequestJson? other)
	{
		return ((object)this == other) || (base.Equals(other) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<ContactPhoneNumberJsonKind>>.Default.Equals(Kind, other.Kind) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Prefix, other.Prefix) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Value, other.Value) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Extension, other.Extension));
	}

	/// <summary>
	/// Initialize from a copy
	/// </summary>
	protected ContactPhoneNumberRequestJson(ContactPhoneNumberRequestJson original) : base(original)
	{
		m_Kind = original.m_Kind;
		m_Prefix = original.m_Prefix;
		m_Value = original.m_Value;
		m_Extension = original.m_Extension;
	}

	/// <summary>
	/// Initialize with all members
	/// </summary>
	public ContactPhoneNumberRequestJson()
	{
		m_Kind=new System.Text.Json.Optional<ContactPhoneNumberJsonKind>();
		m_Prefix=new System.Text.Json.Optional<string>();
		m_Value=new System.Text.Json.Optional<string>();
		m_Extension=new System.Text.Json.Optional<string>();
	}
}
