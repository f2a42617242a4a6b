/*
 * Manages a remote service's users over HTTP: listing users, reading one user's details,
 * deactivating by id, finding by email, and creating users through a web admin form. FindAsync
 * builds on ListAsync and calls GetAsync for each listed user to compare emails. FindOrCreateAsync
 * chains FindAsync, Users_TryCreate and a second FindAsync. Creating a user takes a form round
 * trip: a GET loads the edit page so its inputs can be merged into the form, then a POST submits
 * it. Nothing is cached, so every find repeats all its requests.
 */
using HtmlAgilityPack;
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class UserEndpoint : Endpoint, IListEndpoint<UserSummaryJson>
{
  public async IAsyncEnumerable<UserSummaryJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default)
  {
    var Uri = AbsoluteUri($"/ct-admin/UserAdmin/HowCore.rsp.UserService/Users");
    // When the response is null, the null-conditional chain yields null and the next line ends the
    // sequence with no items.
    var List = (await ApiClient.GetUriAsync<UserListJson>(Uri, Token))?.AllUsers.EmptyIfNull();
    if (List == null) yield break;
    foreach (var Item in List)
    {
      yield return Item;
    }
  }

  /// <summary>
  /// Returns the first user the list yields, or null when the list is empty; no cancellation token
  /// is passed.
  /// </summary>
  public async Task<UserSummaryJson?> GetCurrentUserAsync()
    => await ListAsync().FirstOrDefaultAsync();

  /// <summary>
  /// Both overloads pass on the user's id. A null user gives a null id, which the core overload
  /// turns into false without sending any request.
  /// </summary>
  public Task<bool> DeactivateAsync(UserSummaryJson User, CancellationToken Token = default) => DeactivateAsync(User?.UserId, Token);
  public Task<bool> DeactivateAsync(UserJson User, CancellationToken Token = default) => DeactivateAsync(User?.UserId, Token);
  public async Task<bool> DeactivateAsync(long? UserId, CancellationToken Token = default)
  {
    var ret = false;
    if (UserId.HasValue)
    {
      // The id is sent as the __SESSIONID field of a PUT request's JSON body, and the bool that
      // comes back is returned unchanged.
      var Params = new
      {
        __SESSIONID = UserId,
      };

      var Uri = AbsoluteUri($"/zbw/service/user/DeactivateUser");
      ret = await ApiClient.GetJsonAsync<bool>(HttpMethod.Put, Uri, RequestJson: Params, Token: Token);
    }
    return ret;
  }

  public Task<UserJson?> GetAsync(UserSummaryJson User, CancellationToken Token = default) => GetAsync(User?.UserId, Token);
  public async Task<UserJson?> GetAsync(long? Id, CancellationToken Token = default)
  {
    UserJson? ret = null;
    if (Id.HasValue)
    {
      var Uri = AbsoluteUri($"/ct-admin/UserAdmin/HowCore.rsp.UserService/GetUser?Id={Id}");
      var Result = (await ApiClient.GetUriAsync<UserDetailsRequestJson>(Uri, Token))?.SystemUserInformation;
      // The with-expression returns a copy whose UserId is the requested id. For example,
      // GetAsync(42) yields a record with UserId 42, whatever the payload held.
      if (Result != null) ret = Result with { UserId = Id, };
    }
    return ret;
  }

  public async Task<UserJson?> FindAsync(string Email, CancellationToken Token = default)
  {
    UserJson? ret = null;
    // The whole list is loaded first and then each user is fetched on its own, so one lookup costs
    // one list call plus one detail call per user.
    var AllUsers = await ListAsync(Token).ToListAsync(Token);
    foreach (var User in AllUsers)
    {
      var Content = await GetAsync(User, Token);
      if (Content is { } ThisUser)
      {
        // string.Equals compares ordinally and is case-sensitive. The loop does not stop at a
        // match, so if several users share the email, the last one wins.
        if (ThisUser.UserEmailAddress.AsText().Equals(Email))
        {
          ret = ThisUser;
        }
      }
    }

    return ret;
  }

  public async Task<UserJson?> FindOrCreateAsync(UserCreateRequestJson Request)
  {
    var ret = await FindAsync(Request.Email);
    if (ret == null)
    {
      // The create call's outcome is not checked. Success is judged only by whether the second
      // lookup finds the email, so a failed create returns null.
      await Users_TryCreate(Request);
      ret = await FindAsync(Request.Email);
    }

    return ret;
  }

  public async Task Users_TryCreate(UserCreateRequestJson Request, CancellationToken Token = default)
  {
    const string Website = "school.example";

    var Uri = AbsoluteUri($"/ct-admin/UserAdmin/Edit");

    // These headers are sent only with the POST, and Referer names the same edit page that is
    // posted to.
    var Headers = new Dictionary<string, string>
    {
      ["User-Agent"] = UserAgents.Chrome,
      ["Accept"] = "application/json, application/xml, text/plain, text/html, *.*",
      ["Accept-Encoding"] = "gzip, deflate, br",
      ["Host"] = Website,
      ["Origin"] = Website,
      ["Sec-Fetch-Site"] = "same-origin",
      ["Sec-Fetch-Mode"] = "cors",
      ["Sec-Fetch-Dest"] = "empty",
      ["Referer"] = Uri,
    };
    // The dictionary ignores case, so a scraped field whose name differs only in case counts as
    // already present. Keys set here take precedence over values scraped from the page later.
    var Content = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
    {
      ["__VIEWSTATE"] = "/wEPDwULLTEwNjE5NjIyMTYPFgIeE1ZhbGlkYXRlUmVxdWVzdE1vZGUCARYCAgEPFgIeBlZpc2libGVnFgICAw9kFhRmD2QWAmYPZBYEAhEPDxYEHgdUb29sVGlwBSBHZXQgYSBsaXN0IG9mIHN0dWRlbnRzIGluIGFueB4EVGV4dAUgR2V0IGEgbGlzdCBvZiBzdHVkZW50cyBpbiBhbnkgHCsABQIeC18hSXRlbUNvdW50AgFkFCsAAmRkFgICAQ8WBh4EXyFTQgICHgVfIUlTZxYCZg9kFgZmDw8WBB8FBTNQcm92aWRlcyBpbmZvcm1hdGlvbiBhYm91dCBwYXN0LCBwcmVzZW50IGFuZCBmdXR1cmUgZWxpZ2liaWxpdHksHwYFE3VzZXIncyBhdHRlbmRhbmNlIGFuZGQWAgIBDw8WAh4ETmFtZQUGdWNFTElHZGQCAQ8PFgQfBQVJRm9yIHRob3NlIGFzc2lnbmVkIHRvIHN0dWRlbnRzLCBwcm92aWRlcyBzdHVkZW50IHJvbGwgbWFya2luZyBpbmZvcm1hdGlvbiBhbmQfBgUSdGVhY2hlcidzIGF1dG9tYXRpb25kFgICAQ8PFgIfBwUIdWNBVVRPQVRUZGQCAg8PFgIfBQUGU2F2aW5nZ2QCBg8WBB4LXyFEYXRhQm91bmRnHwICARYCZg9kFg1mD2QWAmYPZBYDZg8PFgIfBwUGdWN0cy0wMWRkAgEPZBYCZg9kFgVmDxBkZBYCAgMPFgIfA2cWAmYPZBYCAgEPEA8WAh8EaGRkZBYAZAICD2QWBGYPDxYEHwUFLkRlbGV0ZXMgdGhpcyBwZXJtaXNzaW9uIGxldmVsIGZyb20gdGhlIHNjaG9vbB8GBQ51Y3RzLTAxLTAxLVhYZGQCAQ8QZGQWAGQCAw9kFgJmDxAPFggeDkRhdGFUZXh0RmllbGQFC0Rpc3BsYXlUZXh0HgpEYXRhVmFsdWVGaWVsZAUBQh8EZx4LXyFEYXRhU291cmNlZ2QQFgEKSW5zdGl0dXRpb24WARYCHwhnZGQCBw9kFgJmD2QWAgIDDxYCHwNnFgJmD2QWAgIBDxAPFgIfBGhkZGQWAGQYAQUuY3RsMDAkY3RsMDUkY3RsMDFfY29udGFpbmVyJyR0YWJzJHRoZWxwQXN5bmMPPC8CBE9yZGVyBQ5ub3BlcmFzIG5vcGVyYXMPPC8CBVNvcnRlZAUCQVON0FuruIknu0/5zKCPZXB2AObh",
      ["__VIEWSTATEGENERATOR"] = "0A8741D2",
      ["__EVENTVALIDATION"] = "/wEdAAL32iV79vTcVIZ4yMYGTrBYwcFiNTejYW9a0LH75c6TlOYfnvVJJceZ6cWnnijJvU+x6Zf5D+SCdOqLRIOeJfbIM+tYnShrqB9t7K2A4CwbKTDLFnnT2whzF6pirT5XqMBQEixj+avzCAxt8FPazbqYhwdLze+ccVBIn2hLpE05TrwwFv1BJ/NtXX6wg05kc/R/E5++NhpbNmyDsuevL3EfJ+8zYNqpUv3cde5ZQq/4y/RQVou3DzV6Nt5gHu4VgHL6wlL8+VNbJ+kIA/nKo0Vui9zi3YMagrIwdbINvfb4PfyCiKqZwvLcHEctoByIoR1+k71rRhn2w2qunemFbQgtME/BwIZAuOtPhx2qDQkAHf+lcYcxI7K2ZAXdfDVr9etsbwdON997sUgVa+j6K4NOcch3/365HBmLi3ygf8jWiMbqD4lNgIvgVfShHbeKZNZNSU5m++Frk/shZ2wve7qw207eBB24Q1x3II0f2D3uIG0bptgRzLa9GqIOR++VGb0X3I8KhNJ0mv8N7MeFZKvfkRPP7KmGgF2tCOo9SGcvKvenY7Y7y8FKS9b+DXuqpmkkij2uHYF7C5fAFyv+4g1lyg4pFEl5YhIpMGQUC6zAkz3DFBpqlAfPfz05t+JMOYmlxdduMvlOxnB1JNPaizHGTWzSC4fIsEIcuTyHxMRDlb4YhgPsVdIL2QYjEN6u1P+u0FahTPoKCdToTvU1Bvat9rdmXm3Vws166Uc4bGScBUaO3KaNpyO9FlQGeuqimdRRrbe/AEUwNdwyTuk87Bs3O6sPkW0dOVFCoz8y8fPNmzxhaVRlNgfnEggXBrH29HOu2T8fTCWNeFd1vZ0mYi+J+VwAmzndhRO9Bqughy8avkn59bWKzIkCGzvUIC0mC+N2Okjj9F3tbudWwsyjLbU7fWZulfJ4wn/4erZmI9PrgFVFBImV7Damozhva6ShejVwQPozgahNCqrNfnq4JevTtsWuANM0WItN72eOvjQbG3pE8RTbodTWisjvWsAY2oH94IQYLpX+jreJHj4ztv8dJUaurpUIiDxzEWAc5k5HHa0bmSQQIAdm90GPHn2ZBE5l5TUPLx26ur+CgE1VELkT6q5z8MQ+bCPw2reUdu+3LTG3ze+T7JCLp+ZKJvlus/XTlxSIYvFOk68MnxrTcHUX+yzHwBeFWoZS5JF2c7askuCuzha2y0kBcLyXTOg+vLI3daUAj+Bc30hF3pzXiCA1HXl81XGB/nuMZC08o2l8Bznmxm9UY2UDh18YP8JAxLf8/y4HBkT9/Qq9TksufxoO4Qh8TK7aBIvhEIACBROwUJho57c4NlPhglphf7QnuZNNl8XgXF19eg0/j4NoM4i/vUXPrSVpfovgM7eTyrUfAXKds8/8ioh7HB6xteg7L4Mt004+04CZ7hVOfdAAVdRGr1nxb0RfgXAaHBGXFYCIYlUfpOsUTeKHgt+BPbFb87vqMw6t6s5O9ZpwWAbamDFQsMFt02R/HAAbh64AeIus3jW4XUoWtvolo9zEaDLm/eW0wrgxjX59/lh5WtKGyqY8Zem7zJB+IN/vTXUJ6zX1r8DviLkSWS13OtiP3cgq+CacyRRT1WQ1STwUjQeTlSuYMaKC1yimd6F2CiM7PbzVO+2QbEkv+XvIq36N97DecIOQ6WuWrJ+qDcTCNe5daz/mcWMfgi7bv7sOjkpq6ED1hOgezK+/oAQKDOgmGqHeoiNm/3W+59g4XyyXYWzwutDq69U48a2m0ICh0VKwgO8Ri9m7z1NyUtc5hEDqDjN00oNKHIIGYWRY/ILnwMmHM8uZP7m+Mr2iFUwPZmOalo5qFf/urQ8kftEuEpe45GXhSrjeH69d+iId8typtUT/vQ7OM2iEHdZKvDF7BVh45o95ZSES17/WqASZ9JnSu32vkbJkzILFZJkgRNdXn/S26jWuxdG9vjwB0nyZ1Ge1k0h44kXCxo7MpKTAF0O7N/8u9ioYOVfKxS0QxN1egq9yR8bCU0kGCZhJeHAWdR8mwDXWVJgtySh098OrG7YiizawDEDX24R7mRJQ5gQC8eL6apWIqTdYPb4rg0NYLzoVEeEx74G2DNytul4rZ5AvaCJClVxuORBPDERKRJQuG8JEnV4xIaocjRawW2n9I5dvuPGERWt/EpKdlCvO2guI4UGHDE+UlIibsk65vZ9zvEp7s2OyP/oYAPoJnhCJ+EqEyAlPRvqKsPwfEux9HG8Bx+NkNOwKUjxIiBaiSTTxIWaaJM92duaKib6aXz0ZKc9tF77Er2OgWaKOzurexDsPPA22sU9Qcl4sFHYiq3ayDcALgvpsb7qcvd31SETyi+vMnF3795XPN3FhvFc8GuXcDHKxfzzAMTyBBPHxSiyHB7xU4ZiCu278XtJFZ3UINChR91haznsTKUlUTdoH5y1WqfLGm5HBtxI2oJyaa8vyubIoddx8eoo49aNdR3Ozx2TDo4I/uYJWnEijlYAJC1pHwP+HUi0XAdL04B5b+q37e6bEkB5+9aRTi0RHVh3LoInSOXL+gj72DwY3BU6Vte9Y000XYxHfatPfU5Lrn8cqGwOHimEpb1ZFuKQsBfrAjvn4+c5Iq38gaMRxN3BJlbZkD7lrDM24kqKSLGd1uHUVTOh9c3KxSZBv2CkPdKjX3IQOzizb/D1vR0CHHGHZuEQ7lu0TI2TLc9cXzhskcaY3nYJ9puHKGQjHbrPMM+Q3P93VVvxkKvvpj5FabtorZtqQiU2kRDdz8raIgznykjWgOI9up+KrzN4tW+5dtePDQkHsCRinyUBK2KavcMHvmxe2Wo/B20tklNljHRO4J+0iPPPO7DpYEOW3WHkSVqM6Xa8T8DdXEuMi1ERuFecj2Xl1JzoIdoWi0tWZIc7oPHR8drQDJfAOYuZ0Af7/PBFA",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$tbxFirstName"] = Request.FirstName,
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$tbxSurname"] = Request.LastName,
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$tbxEmail"] = Request.Email,
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$ddlAccessLevel"] = $"{Request.UserPermissionLevel}",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$ddlAccessLevel"] = "0",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$ddlLoginType"] = $"{Request.AccountType}",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$ddlLoginType"] = "0",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$tbxPassword"] = "",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$UserInfo$ctlUserDefinedCodeList$rgvUserDefCodes"] = "",
      ["ctl00$ctl00$ctl05$ctl01$container$tabs$btnSave"] = "Save",
    };

    // The form is fetched first so that the inputs it currently holds can be collected.
    var Request1 = HttpRequestMessageBuilders.Default.Uri(Uri).HttpGet();
    var Result1 = await (await ApiClient.DefaultClient.SendAsync(Request1, Token)).Content.ReadAsStringAsync(Token);
    var Document = new HtmlDocument();
    Document.LoadHtml(Result1);
    var Values = Document.DocumentNode.GetInputNodeDictionary(InputNodeNames.AspNet).Values;
    foreach (var Value in Values)
    {
      // Only names missing from Content are added. Values written above are kept, and every other
      // field is posted with the value the page supplied.
      if (!Content.ContainsKey(Value.Name))
      {
        Content[Value.Name] = Value.Value;
      }
    }

    // The POST goes to the same URI and carries the headers plus the merged fields as form
    // content.
    var Request2 = HttpRequestMessageBuilders.Default.Uri(Uri).HttpPost()
        .MessageHeaders(Headers)
        .FormContent(Content);
    var Result2 = await (await ApiClient.DefaultClient.SendAsync(Request2, Token)).Content.ReadAsStringAsync(Token);

    // The response body is read and then discarded, with no check of status or content, so callers
    // learn the outcome only from a later lookup.
    Result2.Ignore();
  }
}
