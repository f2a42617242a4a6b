// ReSharper disable All

namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent
{
    #region UsingDirectives

    #endregion

    public partial record ResponseJson : JsonBase, System.IEquatable<ResponseJson>
    {
        #region Properties

        #region string ContainerId;

        /// <summary>
        /// Backing field for <see cref="ContainerId"/>
        /// </summary>
        private readonly string _containerId;

        public string ContainerId { get => _containerId; init => _containerId = value; }

        #endregion
        #region ContentFolderType? ContainerType;

        /// <summary>
        /// Backing field for <see cref="ContainerType"/>
        /// </summary>
        private readonly global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentFolderType? _containerType;

        public global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentFolderType? ContainerType { get => _containerType; init => _containerType = value; }

        #endregion
        #region long? TotalCount;

        /// <summary>
        /// Backing field for <see cref="TotalCount"/>
        /// </summary>
        private readonly long? _totalCount;

        public long? TotalCount { get => _totalCount; init => _totalCount = value; }

        #endregion
        #region PermissionsJson Permissions;

        /// <summary>
        /// Backing field for <see cref="Permissions"/>
        /// </summary>
        private readonly global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.PermissionsJson _permissions;

        public global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.PermissionsJson Permissions { get => _permissions; init => _permissions = value; }

        #endregion
        #region ImmutableList&lt;ContentJson&gt; Contents;

        /// <summary>
        /// Backing field for <see cref="Contents"/>
        /// </summary>
        private readonly System.Collections.Immutable.ImmutableList<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentJson> _contents;

        public System.Collections.Immutable.ImmutableList<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentJson> Contents { get => _contents; init => _contents = value; }

        #endregion
        #region ImmutableList&lt;string&gt; FormerUsersList;

        /// <summary>
        /// Backing field for <see cref="FormerUsersList"/>
        /// </summary>
        private readonly System.Collections.Immutable.ImmutableList<string> _formerUsersList;

        public System.Collections.Immutable.ImmutableList<string> FormerUsersList { get => _formerUsersList; init => _formerUsersList = value; }

        #endregion
        #region bool? ContentIsShareable;

        /// <summary>
        /// Backing field for <see cref="ContentIsShareable"/>
        /// </summary>
        private readonly bool? _contentIsShareable;

        public bool? ContentIsShareable { get => _contentIsShareable; init => _contentIsShareable = value; }

        #endregion
        #region object ContactId;

        /// <summary>
        /// Backing field for <see cref="ContactId"/>
        /// </summary>
        private readonly object _contactId;

        public object ContactId { get => _contactId; init => _contactId = value; }

        #endregion
        #endregion

        #region Copy Constructor
        protected ResponseJson(ResponseJson original)
            : base(original)
        {
            _containerId = original._containerId;
            _containerType = original._containerType;
            _totalCount = original._totalCount;
            _permissions = original._permissions;
            _contents = original._contents;
            _formerUsersList = original._formerUsersList;
            _contentIsShareable = original._contentIsShareable;
            _contactId = original._contactId;
        }
        #endregion
        #region Default Constructor
        public ResponseJson()
        {
            _contents = System.Collections.Immutable.ImmutableList<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentJson>.Empty;
            _formerUsersList = System.Collections.Immutable.ImmutableList<string>.Empty;
        }
        #endregion


        #region Data Comparison Override

        protected override System.Type EqualityContract
        {
            get { return typeof(ResponseJson); }
        }

        public virtual bool Equals(ResponseJson other)
        {
            return ReferenceEquals(this, other)
                   || base.Equals(other)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.ContainerId, other.ContainerId)
                   && System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentFolderType?>.Default.Equals(this.ContainerType, other.ContainerType)
                   && System.Collections.Generic.EqualityComparer<long?>.Default.Equals(this.TotalCount, other.TotalCount)
                   && System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.PermissionsJson>.Default.Equals(this.Permissions, other.Permissions)
                   && System.Collections.Generic.EqualityComparer<System.Collections.Immutable.ImmutableList<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentJson>>.Default.Equals(this.Contents, other.Contents)
                   && System.Collections.Generic.EqualityComparer<System.Collections.Immutable.ImmutableList<string>>.Default.Equals(this.FormerUsersList, other.FormerUsersList)
                   && System.Collections.Generic.EqualityComparer<bool?>.Default.Equals(this.ContentIsShareable, other.ContentIsShareable)
                   && System.Collections.Generic.EqualityComparer<object>.Default.Equals(this.ContactId, other.ContactId);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._containerId);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentFolderType?>.Default.GetHashCode(this._containerType);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(this._totalCount);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.PermissionsJson>.Default.GetHashCode(this._permissions);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Immutable.ImmutableList<global::UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ContentJson>>.Default.GetHashCode(this._contents);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Immutable.ImmutableList<string>>.Default.GetHashCode(this._formerUsersList);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<bool?>.Default.GetHashCode(this._contentIsShareable);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<object>.Default.GetHashCode(this._contactId);
                return hashCode;
            }
        }

        #endregion
    }

    #region Initializer
    #endregion
}
