/*
 * Backs a login form's shard and permission choices. It filters a list of shard URLs by the text
 * typed into Shard_Url. It re-parses that text into a Shard whenever the property-changed handler
 * sees Shard_Url change. Paired boolean properties expose PermissionSet as two bindable flags.
 * GetApiClientApplication combines the key and secret from the base model with the chosen scope.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using Telerik.Windows.Controls;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Connectivity.IManageWork.Wpf
{
    [NotifyPropertyChanged]
    public class LoginDataModel : AuthenticationDataModel<ApiClient>
    {
        #region Properties

        public ImmutableArray<string> Shard_Url_Values
        {
            get;
        }

        [SafeForDependencyAnalysis]
        public ImmutableArray<string> Shard_Url_Filtered
        {
            get
            {
                // A blank Shard_Url returns the whole list unfiltered. Otherwise only entries
                // whose text contains the typed value as a substring are kept.
                var x = Shard_Url_Values;

                if (Shard_Url.IsNotBlank())
                {
                    x = Shard_Url_Values
                        .Where(x => x.AsText().Contains(Shard_Url))
                        .ToImmutableArray();
                }

                return x;
            }
        }

        public Shard Shard
        {
            get; private set;
        }

        /// <summary>
        /// Depends on the handler below, so it reflects the last parse of Shard_Url.
        /// </summary>
        public bool Shard_IsValid
        {
            get => Shard != null;
        }

        public string Shard_Url
        {
            get; set;
        }

        public ApiClientApplicationScope PermissionSet
        {
            get; set;
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool PermissionSet_IsUser
        {
            get => PermissionSet == ApiClientApplicationScope.User;

            // The assigned value is ignored. Setting the flag to true or false both select User,
            // so PermissionSet_IsAdmin then reads false.
            set => PermissionSet = ApiClientApplicationScope.User;
        }

        [SafeForDependencyAnalysis]
        [IgnoreValues(false)]
        public bool PermissionSet_IsAdmin
        {
            get => PermissionSet == ApiClientApplicationScope.Admin;

            set => PermissionSet = ApiClientApplicationScope.Admin;
        }

        #endregion Properties

        #region Event Handlers

        protected override void This_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Shard_Url))
            {
                // Runs on every Shard_Url change, so Shard always matches the current text.
                Shard = Shards.TryParse(Shard_Url);
            }
        }

        #endregion Event Handlers

        #region Methods

        public ApiClientApplication GetApiClientApplication()
        {
            ApiClientApplication value = null;
            // Returns null unless both key and secret are present and non-blank.
            if (LoginMode_IsKey_Value is { } x && LoginMode_IsSecret_Value is { } secret && x.IsNotBlank() && secret.IsNotBlank())
            {
                value = new ApiClientApplication()
                {
                    Name = "Custom Application",
                    Key = x,
                    Secret = secret,
                    Scope = PermissionSet,
                    RedirectUri = ApiClientApplications.DefaultRedirectUri,
                };
            }
            return value;
        }

        #endregion Methods
    }
}
