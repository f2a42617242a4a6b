// Stands in for the models of MailChimp.Net.Models (MailChimp.Net.V3, not served): the fields the tree
// reads, named as the API's JSON (snake case).
using System.Text.Json.Serialization;

namespace MailChimp.Net.Models;

public class ApiInfo
{
	public string? AccountId { get; set; }

	public string? LoginId { get; set; }

	public string? Email { get; set; }

	public string? FirstName { get; set; }

	public string? LastName { get; set; }

	public string? Role { get; set; }

	public DateTimeOffset? MemberSince { get; set; }
}

/// <summary>An audience.</summary>
public class List
{
	public string? Id { get; set; }

	public string? Name { get; set; }
}

/// <summary>A subscriber of an audience.</summary>
public class Member
{
	public string? Id { get; set; }

	public string? ListId { get; set; }

	public string? EmailAddress { get; set; }

	/// <summary>The audience's merge fields (FNAME, LNAME, PHONE, ADDRESS, …) by tag.</summary>
	public Dictionary<string, object>? MergeFields { get; set; }

	/// <summary>As the API gives it; may be blank.</summary>
	public string? TimestampSignup { get; set; }

	/// <summary>As the API gives it; may be blank.</summary>
	public string? TimestampOpt { get; set; }

	public string? LastChanged { get; set; }

	public IEnumerable<MemberTag>? Tags { get; set; }
}

public class MemberTag
{
	public int Id { get; set; }

	public string? Name { get; set; }
}

public class ListSegment
{
	public int Id { get; set; }

	public string? Name { get; set; }

	public DateTimeOffset? CreatedAt { get; set; }

	public DateTimeOffset? UpdatedAt { get; set; }
}

public class InterestCategory
{
	public string? Id { get; set; }
}

public class Interest
{
	public string? Id { get; set; }
}

/// <summary>A note on a subscriber.</summary>
public class Note
{
	public int Id { get; set; }

	/// <summary>The MD5 hash of the subscriber's lower-case email address.</summary>
	public string? EmailId { get; set; }

	[JsonPropertyName("note")]
	public string? Body { get; set; }

	public DateTimeOffset? CreatedAt { get; set; }

	public DateTimeOffset? UpdatedAt { get; set; }
}
