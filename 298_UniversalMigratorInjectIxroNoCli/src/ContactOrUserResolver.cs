/*
 * Resolves names and email addresses to Clio users or contacts and keeps two case-insensitive
 * lookup tables (by email and by name) so repeated searches skip the API caches. Each single
 * lookup tries, in order, the local tables, users by email, users by name, contacts by email and
 * contacts by name, and finally finds or creates a contact by email. Every hit is recorded in both
 * tables through the SetBy methods, so later lookups for any email or name rendering of the same
 * person return the same result. The batch overload relies on this shared state, since earlier
 * searches fill the tables that later searches read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents;

public class ContactOrUserResolver
{
    public CachedApiClient ApiClient { get; }
    public Dictionary<string, ContactOrUserJson> ByEmail { get; } = new(StringComparer.InvariantCultureIgnoreCase);
    public Dictionary<string, ContactOrUserJson> ByName { get; } = new(StringComparer.InvariantCultureIgnoreCase);
    public ContactOrUserResolver(CachedApiClient ApiClient)
    {
        this.ApiClient = ApiClient;
    }


    /// <summary>
    /// Results are keyed by the search object itself, so equal searches collapse to one entry.
    /// </summary>
    public async Task<Dictionary<ContactOrUserSearch, ContactOrUserJson>> ResolveAsync(IEnumerable<ContactOrUserSearch> Search, bool CreateContactIfNotFound = true)
    {
        var ret = new Dictionary<ContactOrUserSearch, ContactOrUserJson>();
        // Searches with longer emails run first, then longer names; for example an email-and-name
        // search is resolved before a name-only one, and the name it records can then serve the
        // name-only search from ByName.
        var a   = Search.OrderByDescending(x => x.Email.Length).ThenByDescending(x => x.Name.Length).ToList();

        foreach (var x in a)
        {
            var y = await ResolveAsync(x, CreateContactIfNotFound);
            ret[x] = y;
        }
        return ret;
    }


    async Task<ContactOrUserJson> ResolveAsync(ContactOrUserSearch Search, bool CreateContactIfNotFound = true)
        => await ResolveAsync(Search.Name, Search.Email, CreateContactIfNotFound);


    /// <summary>
    /// Returns null when nothing matches and no contact is created, for example with a blank Email
    /// and an unknown Name.
    /// </summary>
    public async Task<ContactOrUserJson> ResolveAsync(string Name, string Email, bool CreateContactIfNotFound = true)
    {
        ContactOrUserJson? ret = null;
        // Each step runs only while ret is still null, so the first source that matches wins and
        // later, costlier sources are skipped.
        if ((ret is null) && Email.IsNotBlank())
        {
            ByEmail.TryGetValue(Email, out var a);
            ret = a;
        }
        if ((ret is null) && Name.IsNotBlank())
        {
            ByName.TryGetValue(Name, out var a);
            ret = a;
        }
        if ((ret is null) && Email.IsNotBlank())
        {
            var oo = await ApiClient.Users.Cache.WhereJsonAsync();
            // Like the ByEmail dictionary, this compare ignores case. When
            // several users match, the oldest by Created_At wins.
            var oc = oo.Values.Where(x => string.Equals(x.Email, Email, StringComparison.OrdinalIgnoreCase)).OrderBy(x => x.Created_At).ToList().FirstOrDefault();
            if (oc is not null)
            {
                ret = new() { Id = oc.Id, Type = ContactOrUserType.User };
                SetByUser(oc, ret, false);
            }
        }
        if ((ret is null) && Name.IsNotBlank())
        {
            var oo = await ApiClient.Users.Cache.WhereJsonAsync();
            // Each user's first and last name is expanded by NameFormats into several orders, and
            // the set's case-insensitive Contains decides the match; the earliest created matching
            // user wins.
            var oc = oo.Values.Select(x => new { x, PersonName = new PersonName() { First = x.First_Name, Last = x.Last_Name } }).Select(v => new { v.x, v.PersonName, Names = NameFormats(v.PersonName) }).Where(v => v.Names.Contains(Name)).OrderBy(v => v.x.Created_At).ToList().Select(v => v.x).FirstOrDefault();
            if (oc is not null)
            {
                ret = new() { Id = oc.Id, Type = ContactOrUserType.User };
                SetByUser(oc, ret, false);
            }
        }
        if ((ret is null) && Email.IsNotBlank())
        {
            var oo = await ApiClient.Contacts.Cache.WhereJsonAsync();
            // This compare passes no case option, unlike the user email search above.
            var oc = oo.Values.Where(x => x.Email_Addresses.EmptyIfNull().Any(y => y.Address.AsText().Equals(Email))).OrderBy(x => x.Created_At).ToList().FirstOrDefault();
            if (oc is not null)
            {
                ret = new() { Id = oc.Id, Type = ContactOrUserType.Contact };
                SetByContact(oc, ret, false);
            }
        }
        if ((ret is null) && Name.IsNotBlank())
        {
            var oo = await ApiClient.Contacts.Cache.WhereJsonAsync();
            // Company contacts are matched on their single Name; all other contacts are matched as
            // a person, with the middle name included only when it is not blank.
            var oc = oo.Values.Select(x => new { v = x, ContactName = x is { Type: ContactType.Company } ? new CompanyName() { Name = x.Name.Coalesce() } : (EntityName)new PersonName() { First = x.First_Name.Coalesce(), Middle = new[] { x.Middle_Name }.WhereIsNotBlank().ToImmutableArray(), Last = x.Last_Name.Coalesce() } }).Select(v => new { v.v, v.ContactName, Names = NameFormats(v.ContactName) }).Where(v => v.Names.Contains(Name)).OrderBy(v => v.v.Created_At).ToList().Select(v => v.v).FirstOrDefault();
            if (oc is not null)
            {
                ret = new() { Id = oc.Id, Type = ContactOrUserType.Contact };
                SetByContact(oc, ret, false);
            }
        }
        // Creation needs an email, so a name-only search that misses everywhere returns null even
        // when CreateContactIfNotFound is true.
        if (ret is null && Email.IsNotBlank() && CreateContactIfNotFound)
        {
            // Local function handed to FindOrCreate as OnCreate; it reads the outer Name to decide
            // the contact type.
            async Task<ContactJson> OnCreate(string Email)
            {
                var entityName = EntityName.Parse(Name);
                var req = new CYNOVIA.Clio.Http.Data.ContactRequest
                {
                    Email_Addresses = new[]
                                          {
                                              new CYNOVIA.Clio.Http.Data.AddEmailAddressRequest
                                              {
                                                  Default = true,
                                                  Name    = EmailAddressJsonNames.Work,
                                                  Value   = Email
                                              }
                                          }.OfType<CYNOVIA.Clio.Http.Data.EmailAddressRequest>().ToList()
                };
                // A name that parses as a PersonName makes a person contact; anything else becomes
                // a company, and a blank company name falls back to the email itself.
                switch (entityName)
                {
                    case PersonName PersonName:
                        req.Type       = ContactType.Person;
                        req.First_Name = PersonName.First;
                        req.Middle_Name = PersonName.Middle.JoinSpace();
                        req.Last_Name = PersonName.Last;
                        break;
                    default:
                        req.Type = ContactType.Company;
                        req.Name = entityName.Full;
                        if (req.Name.Value.IsBlank())
                            req.Name = Email;
                        break;
                }
                var r = await ApiClient.Contacts.AddItem.ByData(req)
                                       .InvokeAsync();
                return r;
            };
            // Local and remote searches are both enabled, so the API is asked before OnCreate can
            // add a new contact.
            var o = await ApiClient.Contacts.FindOrCreate.ByEmail(Email, new() { Search_Local = true, Search_Remote = true, Can_Create = true, OnCreate = OnCreate })
                                   .InvokeAsync();
            if (o is not null)
            {
                var oc = o;
                ret = new() { Id = oc.Id, Type = ContactOrUserType.Contact };
                SetByContact(oc, ret, false);
            }
        }
        // The null-forgiving operator only silences the nullable warning; callers can still
        // receive null.
        return ret!;
    }


    /// <summary>
    /// Users are registered without a middle name, so only the first and last name renderings are
    /// added.
    /// </summary>
    public void SetByUser(UserJson           User,    ContactOrUserJson New, bool Overwrite)
    {
        SetByName(new PersonName() { First = User.First_Name, Last = User.Last_Name }, New, Overwrite);
        SetByEmail(User.Email, New, Overwrite);
    }


    public void SetByContact(ContactJson     Contact, ContactOrUserJson New, bool Overwrite)
    {
        // Contacts are always registered under person-style renderings, even company contacts,
        // whose first and last names may be blank.
        SetByName(new PersonName() { First = Contact.First_Name.Coalesce(), Middle = new[] { Contact.Middle_Name }.WhereIsNotBlank().ToImmutableArray(), Last = Contact.Last_Name.Coalesce() }, New, Overwrite);
        foreach (var x in Contact.Email_Addresses.EmptyIfNull())
        {
            SetByEmail(x.Address, New, Overwrite);
        }
    }


    public void SetByEmail(string Email, ContactOrUserJson New, bool Overwrite)
    {
        // Existing entries for this email are re-pointed first through Set, then the email is
        // added only if blank-free and still absent, so the first value stored for a key stays
        // unless Overwrite replaces it.
        var oldItems = ByEmail.Where(x => x.Key.AsText().Equals(Email)).Select(x => x.Value).ToList();
        Set(oldItems, New, Overwrite);
        if (Email.IsNotBlank() && !ByEmail.ContainsKey(Email))
            ByEmail[Email] = New;
    }


    public void SetByName(CompanyName Name, ContactOrUserJson New, bool Overwrite)
    {
        SetByName(Name.Name, New, Overwrite);
    }


    /// <summary>
    /// Types other than person or company fall back to a one-entry set holding the Full name.
    /// </summary>
    HashSet<string> NameFormats(EntityName Name)
        => Name switch
           {
               PersonName personName => NameFormats(personName),
               CompanyName companyName => NameFormats(companyName),
               _ => new(StringComparer.InvariantCultureIgnoreCase)
                    {
                        Name.Full
                    }
           };

    /// <summary>
    /// Four renderings are produced: first-middle-last and last-first-middle orders, each with and
    /// without the middle name.
    /// </summary>
    static HashSet<string> NameFormats(PersonName Name)
    {
        // The set ignores case, so identical renderings collapse to one entry. Each order is
        // built with and without the middle name.
        return new(StringComparer.InvariantCultureIgnoreCase)
               {
                   Name.Format().AsString(PersonNameFormats.FirstMiddleLast, PersonNameFields.First | PersonNameFields.Last),
                   Name.Format().AsString(PersonNameFormats.LastFirstMiddle, PersonNameFields.First | PersonNameFields.Last),
                   Name.Format().AsString(PersonNameFormats.LastFirstMiddle, PersonNameFields.First | PersonNameFields.Middle | PersonNameFields.Last),
                   Name.Format().AsString(PersonNameFormats.FirstMiddleLast, PersonNameFields.First | PersonNameFields.Middle | PersonNameFields.Last)
               };
    }

    static HashSet<string> NameFormats(CompanyName Name)
    {
        return new(StringComparer.InvariantCultureIgnoreCase)
               {
                   Name.Name
               };
    }


    public void SetByName(PersonName Name, ContactOrUserJson New, bool Overwrite)
    {
        foreach (var x in NameFormats(Name))
        {
            SetByName(x, New, Overwrite);
        }
    }


    public void SetByName(string Name, ContactOrUserJson New, bool Overwrite)
    {
        // Old entries stored under this name are updated across both tables before the name itself
        // is added if missing.
        var oldItems = ByName.Where(x => x.Key.AsText().Equals(Name)).Select(x => x.Value).ToList();
        Set(oldItems, New, Overwrite);
        if (Name.IsNotBlank() && !ByName.ContainsKey(Name))
            ByName[Name] = New;
    }


    public void Set(List<ContactOrUserJson> Olds, ContactOrUserJson New, bool Overwrite)
    {
        foreach (var x in Olds)
        {
            Set(x, New, Overwrite);
        }
    }


    /// <summary>
    /// Every key in either table that points to the same Type and Id as Old is visited; because
    /// each key was read from the table itself, ContainsKey is true for it, so an entry is replaced
    /// only when Overwrite is true.
    /// </summary>
    public void Set(ContactOrUserJson Old, ContactOrUserJson New, bool Overwrite)
    {
        foreach (var dict in new[] { ByEmail, ByName })
        {
            foreach (var k in dict.Where(x => x.Value.Type == Old.Type && x.Value.Id == Old.Id)
                                  .Select(x => x.Key)
                                  .ToList())
            {
                if (Overwrite || !dict.ContainsKey(k))
                {
                    dict[k] = New;
                }
            }
        }
    }
}
