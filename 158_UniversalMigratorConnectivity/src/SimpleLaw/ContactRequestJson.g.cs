using System.Dynamic;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactRequestJson : BaseRequestJson,  System.IEquatable<ContactRequestJson>
{
	protected override System.Type EqualityContract
	{
	
		get => typeof(ContactRequestJson);
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<ContactJsonType> m_Type;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Type))] [System.Text.Json.Serialization.JsonConverter(typeof(RequestJson.EnumConverter<ContactJsonType>))]
	public System.Text.Json.Optional<ContactJsonType> Type
	{ 
      
		get => m_Type;
     
	
		init => m_Type = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Category;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Category))]
	public System.Text.Json.Optional<string> Category
	{ 
      
		get => m_Category;
     
	
		init => m_Category = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Name;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Name))]
	public System.Text.Json.Optional<string> Name
	{ 
      
		get => m_Name;
     
	
		init => m_Name = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_FirstName;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(FirstName))]
	public System.Text.Json.Optional<string> FirstName
	{ 
      
		get => m_FirstName;
     
	
		init => m_FirstName = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_MiddleName;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(MiddleName))]
	public System.Text.Json.Optional<string> MiddleName
	{ 
      
		get => m_MiddleName;
     
	
		init => m_MiddleName = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_LastName;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(LastName))]
	public System.Text.Json.Optional<string> LastName
	{ 
      
		get => m_LastName;
     
	
		init => m_LastName = value;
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
	private readonly System.Text.Json.Optional<string> m_Suffix;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Suffix))]
	public System.Text.Json.Optional<string> Suffix
	{ 
      
		get => m_Suffix;
     
	
		init => m_Suffix = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_UserId;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(UserId))]
	public System.Text.Json.Optional<string> UserId
	{ 
      
		get => m_UserId;
     
	
		init => m_UserId = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Email;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Email))]
	public System.Text.Json.Optional<string> Email
	{ 
      
		get => m_Email;
     
	
		init => m_Email = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Mobile;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Mobile))]
	public System.Text.Json.Optional<string> Mobile
	{ 
      
		get => m_Mobile;
     
	
		init => m_Mobile = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_TimeZone;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(TimeZone))]
	public System.Text.Json.Optional<string> TimeZone
	{ 
      
		get => m_TimeZone;
     
	
		init => m_TimeZone = value;
	}

	protected override ExpandoObject GetNextContent()
	{
		return (base.GetNextContent() ?? new ExpandoObject())
			.AddProperty<ContactJsonType, string>(nameof(Type),Type,RequestJson.EnumConverter<ContactJsonType>.Convert,
				RequestJson.EnumConverter<ContactJsonType>.ConvertBack)
			.AddProperty(nameof(Category),Category)
			.AddProperty(nameof(Name),Name)
			.AddProperty(nameof(FirstName),FirstName)
			.AddProperty(nameof(MiddleName),MiddleName)
			.AddProperty(nameof(LastName),LastName)
			.AddProperty(nameof(Prefix),Prefix)
			.AddProperty(nameof(Suffix),Suffix)
			.AddProperty(nameof(UserId),UserId)
			.AddProperty(nameof(Email),Email)
			.AddProperty(nameof(Mobile),Mobile)
			.AddProperty(nameof(TimeZone),TimeZone);
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	public override string ToString()
	{
		System.Text.StringBuilder builder=new System.Text.StringBuilder();
		builder.Append("ContactRequestJson");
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
		builder.Append("Type = ");
		builder.Append(Type);
		builder.Append(", ");
		builder.Append("Category = ");
		builder.Append(Category);
		builder.Append(", ");
		builder.Append("Name = ");
		builder.Append(Name);
		builder.Append(", ");
		builder.Append("FirstName = ");
		builder.Append(FirstName);
		builder.Append(", ");
		builder.Append("MiddleName = ");
		builder.Append(MiddleName);
		builder.Append(", ");
		builder.Append("LastName = ");
		builder.Append(LastName);
		builder.Append(", ");
		builder.Append("Prefix = ");
		builder.Append(Prefix);
		builder.Append(", ");
		builder.Append("Suffix = ");
		builder.Append(Suffix);
		builder.Append(", ");
		builder.Append("UserId = ");
		builder.Append(UserId);
		builder.Append(", ");
		builder.Append("Email = ");
		builder.Append(Email);
		builder.Append(", ");
		builder.Append("Mobile = ");
		builder.Append(Mobile);
		builder.Append(", ");
		builder.Append("TimeZone = ");
		builder.Append(TimeZone);
		return true;
	}

	public override int GetHashCode()
	{
		int hashCode = base.GetHashCode();
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<ContactJsonType>>.Default.GetHashCode(Type);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Category);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Name);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(FirstName);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(MiddleName);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(LastName);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Prefix);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Suffix);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(UserId);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Email);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Mobile);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(TimeZone);
		return hashCode;
	}

	public virtual bool Equals(ContactRequestJson? other)
	{
		return ((object)this == other) || (base.Equals(other) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<ContactJsonType>>.Default.Equals(Type, other.Type) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Category, other.Category) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Name, other.Name) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(FirstName, other.FirstName) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(MiddleName, other.MiddleName) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(LastName, other.LastName) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Prefix, other.Prefix) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Suffix, other.Suffix) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(UserId, other.UserId) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Email, other.Email) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Mobile, other.Mobile) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(TimeZone, other.TimeZone));
	}

	/// <summary>
	/// Initialize from a copy
	/// </summary>
	protected ContactRequestJson(ContactRequestJson original) : base(original)
	{
		m_Type = original.m_Type;
		m_Category = original.m_Category;
		m_Name = original.m_Name;
		m_FirstName = original.m_FirstName;
		m_MiddleName = original.m_MiddleName;
		m_LastName = original.m_LastName;
		m_Prefix = original.m_Prefix;
		m_Suffix = original.m_Suffix;
		m_UserId = original.m_UserId;
		m_Email = original.m_Email;
		m_Mobile = original.m_Mobile;
		m_TimeZone = original.m_TimeZone;
	}

	/// <summary>
	/// Initialize with all members
	/// </summary>
	public ContactRequestJson()
	{
		m_Type=new System.Text.Json.Optional<ContactJsonType>();
		m_Category=new System.Text.Json.Optional<string>();
		m_Name=new System.Text.Json.Optional<string>();
		m_FirstName=new System.Text.Json.Optional<string>();
		m_MiddleName=new System.Text.Json.Optional<string>();
		m_LastName=new System.Text.Json.Optional<string>();
		m_Prefix=new System.Text.Json.Optional<string>();
		m_Suffix=new System.Text.Json.Optional<string>();
		m_UserId=new System.Text.Json.Optional<string>();
		m_Email=new System.Text.Json.Optional<string>();
		m_Mobile=new System.Text.Json.Optional<string>();
		m_TimeZone=new System.Text.Json.Optional<string>();
	}
}
