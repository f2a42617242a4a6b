/*
 * Defines the user list response and the full user record it contains. UserResponseJsonUser
 * extends UserRefJson with name, contact, login and status fields. Each type's ToString wraps its
 * PrintMembers output in "{ TypeName ... }", and each PrintMembers first calls the base record's
 * version. The output therefore lists base fields first, then this level's fields.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record UserResponseJson : global::System.Text.Json.JsonRecord
{
	/// <summary>
	/// Users is null when the payload has no such array, which is different from an empty one.
	/// </summary>
	public ImmutableArray<UserResponseJsonUser>? Users{get;init;}

	public override string ToString()
	{
		var outer =( new StringBuilder()
																	.Append($@"{{ {nameof(UserResponseJson)}"));
			if (PrintMembers(outer.Append($@" "))) { outer.Append(' '); }
			outer.Append('}');
			return outer.ToString();

	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) { builder.Append(", "); }
		builder
		.Append($@" Users = ")  
		.Append(Users.ToString());
		return true;
	}
}

public record UserResponseJsonUser : UserRefJson
{
	/// <summary>
	/// First_Name uses set, not init, so it can still be changed after deserialization, unlike the
	/// fields below it.
	/// </summary>
	public string? First_Name{get;set;}
	public string? Middle_Name{get;init;}
	public string? Last_Name{get;init;}
	public string? Office_Number{get;init;}
	public string? Phone_Number{get;init;}
	public string? Phone_Extension{get;init;}
	public string? User_Name{get;init;}
	public string? Email{get;init;}
	/// <summary>
	/// The two status flags are kept as numbers, not booleans, exactly as they appear in the JSON.
	/// </summary>
	public long? Is_Active{get;init;}
	public long? Is_Deleted{get;init;}
	public long? User_Role_Id{get;init;}
	/// <summary>
	/// The debugger view shows the Email as data and the three name parts, in first, middle, last
	/// order, as a postfix after whatever the base record adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)=>
	base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email).Postfix.Add(new[]{First_Name,Middle_Name,Last_Name});

	public override string ToString()
	{
		var outer =( new StringBuilder()
																.Append($@"{{ {nameof(UserResponseJsonUser)}"));
		if (PrintMembers(outer.Append($@" "))) { outer.Append(' '); }
		outer.Append('}');
		return outer.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base here is UserRefJson, so its fields are printed before these. The comma is
		// written only when that base reports that it wrote something.
		if (base.PrintMembers(builder)) { builder.Append(", "); }
		builder
				.Append($@" First_Name = ")  
				.Append(First_Name)
				.Append($@" Middle_Name = ")  
				.Append(Middle_Name)
				.Append($@" Last_Name = ")  
				.Append(Last_Name)
				.Append($@" Office_Number = ")  
				.Append(Office_Number)
				.Append($@" Phone_Number = ")  
				.Append(Phone_Number)
				.Append($@" Phone_Extension = ")  
				.Append(Phone_Extension)
				.Append($@" User_Name = ")  
				.Append(User_Name)
				.Append($@" Email = ")  
				.Append(Email)
				.Append($@" Is_Active = ")  
				.Append(Is_Active.ToString())
				.Append($@" Is_Deleted = ")  
				.Append(Is_Deleted.ToString())
				.Append($@" User_Role_Id = ")  
				.Append(User_Role_Id.ToString());
		return true;
	}
}
