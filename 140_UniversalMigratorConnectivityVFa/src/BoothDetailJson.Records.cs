/*
 * Four immutable records hold booth data: a document entry, a link entry, a set of social URLs,
 * and the booth's details, which nest that URL set through Json_Config. Each property is init-only
 * over a readonly backing field, so its value is fixed once the object initializer completes.
 * Three records expose an id through an explicit IHasId implementation: a string for documents and
 * links, a long for details. Each of those three adds one label to the debugger display that its
 * base builds.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.VFairs;

public record BoothDetailJsonDocument: JsonRecord, IHasId<string>
{
    /// <summary>
    /// Unset reference fields stay null. No field here has a default value, so code that reads them
    /// should expect null.
    /// </summary>
    private readonly string description;
    private readonly string description_Ar;
    private readonly string doc_Id;
    /// <summary>
    /// Hide is a string in this record but a long in BoothDetailJsonDetails, so comparing the two
    /// needs a conversion.
    /// </summary>
    private readonly string hide;
    private readonly string location;
    private readonly string title;
    private readonly string title_Ar;

    /// <summary>
    /// The explicit implementation makes Id visible only through an IHasId&lt;string&gt; reference.
    /// It returns Doc_Id, so it is null when Doc_Id was never set.
    /// </summary>
    string IHasId<string>.Id => Doc_Id;
    public string Description { get => description; init => description = value; }
    public string Description_Ar { get => description_Ar; init => description_Ar = value; }
    public string Doc_Id { get => doc_Id; init => doc_Id = value; }
    public string Hide { get => hide; init => hide = value; }
    public string Location { get => location; init => location = value; }
    public string Title { get => title; init => title = value; }
    public string Title_Ar { get => title_Ar; init => title_Ar = value; }


    /// <summary>
    /// The base builder runs first, and Title is then added to its Data. The method returns the
    /// result of that Add call, which has to be the builder for this expression to compile.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
}


public record BoothDetailJsonLink: JsonRecord, IHasId<string>
{
    private readonly string micsId;
    private readonly string micsLabel;
    private readonly string lam_Email;
    private readonly string lab_Subject;
    private readonly string content;
    private readonly string description;
    private readonly string url;
    private readonly string urlAr;

    /// <summary>
    /// Links are keyed by MicsId. The debugger label uses MicsLabel instead, so the key and the
    /// label can differ.
    /// </summary>
    string IHasId<string>.Id => MicsId;
    public string MicsId { get => micsId; init => micsId = value; }
    public string MicsLabel { get => micsLabel; init => micsLabel = value; }
    public string Lam_Email { get => lam_Email; init => lam_Email = value; }
    public string Lab_Subject { get => lab_Subject; init => lab_Subject = value; }
    public string Content { get => content; init => content = value; }
    public string Description { get => description; init => description = value; }
    public string Url { get => url; init => url = value; }
    public string UrlAr { get => urlAr; init => urlAr = value; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(MicsLabel);
}


/// <summary>
/// This record has no id and no debugger override. In this file it only appears nested inside
/// BoothDetailJsonDetails.
/// </summary>
public record BoothDetailJsonDetailsConfig: JsonRecord
{
    private readonly string facebook_Url;
    private readonly string instagram_Url;
    private readonly string twitter_Url;
    private readonly string linkedIn_Url;

    public string Facebook_Url { get => facebook_Url; init => facebook_Url = value; }
    public string Instagram_Url { get => instagram_Url; init => instagram_Url = value; }
    public string Twitter_Url { get => twitter_Url; init => twitter_Url = value; }
    public string LinkedIn_Url { get => linkedIn_Url; init => linkedIn_Url = value; }
}


public record BoothDetailJsonDetails: JsonRecord, IHasId<long>
{
    /// <summary>
    /// The nested config is never created by default, so it is null unless an initializer sets it.
    /// Check it before reading its URLs.
    /// </summary>
    private readonly BoothDetailJsonDetailsConfig json_Config;
    private readonly long booth_Id;
    private readonly string booth_Name;
    private readonly string booth_Company_Url;
    private readonly string address;
    private readonly string city;
    private readonly string state;
    private readonly string country;
    private readonly string county;
    private readonly string email_Address;
    private readonly string facebook_Account;
    private readonly string twitter_Account;
    /// <summary>
    /// IsDeleted and Hide are stored as longs rather than bools. Code that tests them has to decide
    /// which numbers count as set.
    /// </summary>
    private readonly long isDeleted;
    private readonly long hide;
    private readonly string description_Ar;
    private readonly string short_Description;
    /// <summary>
    /// Created_At and Updated_At are kept as strings and never parsed to dates. Ordering them
    /// compares text, not time.
    /// </summary>
    private readonly string created_At;
    private readonly string updated_At;

    /// <summary>
    /// Booth_Id is a long and defaults to 0 when not set. Two unset records would therefore report
    /// the same Id.
    /// </summary>
    long IHasId<long>.Id => Booth_Id;
    public BoothDetailJsonDetailsConfig Json_Config { get => json_Config; init => json_Config = value; }
    public long Booth_Id { get => booth_Id; init => booth_Id = value; }
    public string Booth_Name { get => booth_Name; init => booth_Name = value; }
    public string Booth_Company_Url { get => booth_Company_Url; init => booth_Company_Url = value; }
    public string Address { get => address; init => address = value; }
    public string City { get => city; init => city = value; }
    public string State { get => state; init => state = value; }
    public string Country { get => country; init => country = value; }
    public string County { get => county; init => county = value; }
    public string Email_Address { get => email_Address; init => email_Address = value; }
    public string Facebook_Account { get => facebook_Account; init => facebook_Account = value; }
    public string Twitter_Account { get => twitter_Account; init => twitter_Account = value; }
    public long IsDeleted { get => isDeleted; init => isDeleted = value; }
    public long Hide { get => hide; init => hide = value; }
    public string Description_Ar { get => description_Ar; init => description_Ar = value; }
    public string Short_Description { get => short_Description; init => short_Description = value; }
    public string Created_At { get => created_At; init => created_At = value; }
    public string Updated_At { get => updated_At; init => updated_At = value; }


    /// <summary>
    /// Booth_Name is added after the base data, matching how the other records label themselves.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Booth_Name);
}
