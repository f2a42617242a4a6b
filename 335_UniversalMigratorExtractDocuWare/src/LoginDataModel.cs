using PostSharp.Patterns.Model;
using UniversalMigrator.Common.DocuWare;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.DocuWare.Wpf
{
    /// <summary>
    /// The sign-in form: the organization's address (the shard), and the key and secret of the
    /// client application typed into the login fields.
    /// </summary>
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        public string? Shard_Url { get; set; }

        /// <summary>
        /// Parsed from Shard_Url on each change; null while the text does not parse.
        /// </summary>
        public Shard? Shard { get; private set; }

        protected override void This_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Shard_Url))
            {
                Shard = Shards.TryParse(Shard_Url ?? string.Empty);
            }
        }

        /// <summary>
        /// Null unless both key and secret are filled in.
        /// </summary>
        public ApiClientApplication? GetApiClientApplication()
        {
            ApiClientApplication? Value = null;
            if (LoginMode_IsKey_Value is { } Key && LoginMode_IsSecret_Value is { } Secret && Key.IsNotBlank() && Secret.IsNotBlank())
            {
                Value = new ApiClientApplication()
                {
                    Name = "Custom Application",
                    Key = Key,
                    Secret = Secret,
                    RedirectUri = ApiClientApplications.DefaultRedirectUri,
                };
            }

            return Value;
        }
    }
}
