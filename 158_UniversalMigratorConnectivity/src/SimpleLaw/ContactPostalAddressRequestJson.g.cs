using System.Dynamic;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactPostalAddressRequestJson : AddressRequestJson,  System.IEquatable<ContactPostalAddressRequestJson>
{
	protected override System.Type EqualityContract
	{
	
		get => typeof(ContactPostalAddressRequestJson);
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_AttentionTo;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(AttentionTo))]
	public System.Text.Json.Optional<string> AttentionTo
	{ 
      
		get => m_AttentionTo;
     
	
		init => m_AttentionTo = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Street1;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Street1))]
	public System.Text.Json.Optional<string> Street1
	{ 
      
		get => m_Street1;
     
	
		init => m_Street1 = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Street2;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Street2))]
	public System.Text.Json.Optional<string> Street2
	{ 
      
		get => m_Street2;
     
	
		init => m_Street2 = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Street3;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Street3))]
	public System.Text.Json.Optional<string> Street3
	{ 
      
		get => m_Street3;
     
	
		init => m_Street3 = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Street4;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Street4))]
	public System.Text.Json.Optional<string> Street4
	{ 
      
		get => m_Street4;
     
	
		init => m_Street4 = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_City;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(City))]
	public System.Text.Json.Optional<string> City
	{ 
      
		get => m_City;
     
	
		init => m_City = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Region;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Region))]
	public System.Text.Json.Optional<string> Region
	{ 
      
		get => m_Region;
     
	
		init => m_Region = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_County;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(County))]
	public System.Text.Json.Optional<string> County
	{ 
      
		get => m_County;
     
	
		init => m_County = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_PostalCode;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(PostalCode))]
	public System.Text.Json.Optional<string> PostalCode
	{ 
      
		get => m_PostalCode;
     
	
		init => m_PostalCode = value;
	}

	[System.Text.Json.Serialization.JsonIgnore] [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	private readonly System.Text.Json.Optional<string> m_Country;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper","InconsistentNaming")] [System.Text.Json.Serialization.JsonPropertyName(nameof(Country))]
	public System.Text.Json.Optional<string> Country
	{ 
      
		get => m_Country;
     
	
		init => m_Country = value;
	}

	protected override ExpandoObject GetNextContent()
	{
		return (base.GetNextContent() ?? new ExpandoObject())
			.AddProperty(nameof(AttentionTo),AttentionTo)
			.AddProperty(nameof(Street1),Street1)
			.AddProperty(nameof(Street2),Street2)
			.AddProperty(nameof(Street3),Street3)
			.AddProperty(nameof(Street4),Street4)
			.AddProperty(nameof(City),City)
			.AddProperty(nameof(Region),Region)
			.AddProperty(nameof(County),County)
			.AddProperty(nameof(PostalCode),PostalCode)
			.AddProperty(nameof(Country),Country);
	}

	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
	public override string ToString()
	{
		System.Text.StringBuilder builder=new System.Text.StringBuilder();
		builder.Append("ContactPostalAddressRequestJson");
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
		builder.Append("AttentionTo = ");
		builder.Append(AttentionTo);
		builder.Append(", ");
		builder.Append("Street1 = ");
		builder.Append(Street1);
		builder.Append(", ");
		builder.Append("Street2 = ");
		builder.Append(Street2);
		builder.Append(", ");
		builder.Append("Street3 = ");
		builder.Append(Street3);
		builder.Append(", ");
		builder.Append("Street4 = ");
		builder.Append(Street4);
		builder.Append(", ");
		builder.Append("City = ");
		builder.Append(City);
		builder.Append(", ");
		builder.Append("Region = ");
		builder.Append(Region);
		builder.Append(", ");
		builder.Append("County = ");
		builder.Append(County);
		builder.Append(", ");
		builder.Append("PostalCode = ");
		builder.Append(PostalCode);
		builder.Append(", ");
		builder.Append("Country = ");
		builder.Append(Country);
		return true;
	}

	public override int GetHashCode()
	{
		int hashCode = base.GetHashCode();
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(AttentionTo);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Street1);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Street2);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Street3);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Street4);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(City);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Region);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(County);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(PostalCode);
		hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.GetHashCode(Country);
		return hashCode;
	}

	public virtual bool Equals(ContactPostalAddressRequestJson? other)
	{
		return ((object)this == other) || (base.Equals(other) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(AttentionTo, other.AttentionTo) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Street1, other.Street1) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Street2, other.Street2) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Street3, other.Street3) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Street4, other.Street4) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(City, other.City) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Region, other.Region) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(County, other.County) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(PostalCode, other.PostalCode) && System.Collections.Generic.EqualityComparer<System.Text.Json.Optional<string>>.Default.Equals(Country, other.Country));
	}

	/// <summary>
	/// Initialize from a copy
	/// </summary>
	protected ContactPostalAddressRequestJson(ContactPostalAddressRequestJson original) : base(original)
	{
		m_AttentionTo = original.m_AttentionTo;
		m_Street1 = original.m_Street1;
		m_Street2 = original.m_Street2;
		m_Street3 = original.m_Street3;
		m_Street4 = original.m_Street4;
		m_City = original.m_City;
		m_Region = original.m_Region;
		m_County = original.m_County;
		m_PostalCode = original.m_PostalCode;
		m_Country = original.m_Country;
	}

	/// <summary>
	/// Initialize with all members
	/// </summary>
	public ContactPostalAddressRequestJson()
	{
		m_AttentionTo=new System.Text.Json.Optional<string>();
		m_Street1=new System.Text.Json.Optional<string>();
		m_Street2=new System.Text.Json.Optional<string>();
		m_Street3=new System.Text.Json.Optional<string>();
		m_Street4=new System.Text.Json.Optional<string>();
		m_City=new System.Text.Json.Optional<string>();
		m_Region=new System.Text.Json.Optional<string>();
		m_County=new System.Text.Json.Optional<string>();
		m_PostalCode=new System.Text.Json.Optional<string>();
		m_Country=new System.Text.Json.Optional<string>();
	}
}
