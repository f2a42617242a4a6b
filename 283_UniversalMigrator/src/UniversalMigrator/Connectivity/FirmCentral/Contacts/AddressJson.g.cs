// ReSharper disable All

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    #region UsingDirectives

    #endregion

    public partial record AddressJson : JsonBase, System.IEquatable<AddressJson>
    {
        #region Properties

        #region string Id;

        /// <summary>
        /// Backing field for <see cref="Id"/>
        /// </summary>
        private readonly string _id;

        public string Id { get => _id; init => _id = value; }

        #endregion
        #region bool? IsPrimary;

        /// <summary>
        /// Backing field for <see cref="IsPrimary"/>
        /// </summary>
        private readonly bool? _isPrimary;

        public bool? IsPrimary { get => _isPrimary; init => _isPrimary = value; }

        #endregion
        #region AddressType? AddressType;

        /// <summary>
        /// Backing field for <see cref="AddressType"/>
        /// </summary>
        private readonly global::UniversalMigrator.Connectivity.FirmCentral.Contacts.AddressType? _addressType;

        public global::UniversalMigrator.Connectivity.FirmCentral.Contacts.AddressType? AddressType { get => _addressType; init => _addressType = value; }

        #endregion
        #region string AddressLine1;

        /// <summary>
        /// Backing field for <see cref="AddressLine1"/>
        /// </summary>
        private readonly string _addressLine1;

        public string AddressLine1 { get => _addressLine1; init => _addressLine1 = value; }

        #endregion
        #region string AddressLine2;

        /// <summary>
        /// Backing field for <see cref="AddressLine2"/>
        /// </summary>
        private readonly string _addressLine2;

        public string AddressLine2 { get => _addressLine2; init => _addressLine2 = value; }

        #endregion
        #region string AddressLine3;

        /// <summary>
        /// Backing field for <see cref="AddressLine3"/>
        /// </summary>
        private readonly string _addressLine3;

        public string AddressLine3 { get => _addressLine3; init => _addressLine3 = value; }

        #endregion
        #region string City;

        /// <summary>
        /// Backing field for <see cref="City"/>
        /// </summary>
        private readonly string _city;

        public string City { get => _city; init => _city = value; }

        #endregion
        #region string State;

        /// <summary>
        /// Backing field for <see cref="State"/>
        /// </summary>
        private readonly string _state;

        public string State { get => _state; init => _state = value; }

        #endregion
        #region string CountrySubdivisionId;

        /// <summary>
        /// Backing field for <see cref="CountrySubdivisionId"/>
        /// </summary>
        private readonly string _countrySubdivisionId;

        public string CountrySubdivisionId { get => _countrySubdivisionId; init => _countrySubdivisionId = value; }

        #endregion
        #region string ZipCode;

        /// <summary>
        /// Backing field for <see cref="ZipCode"/>
        /// </summary>
        private readonly string _zipCode;

        public string ZipCode { get => _zipCode; init => _zipCode = value; }

        #endregion
        #region string Country;

        /// <summary>
        /// Backing field for <see cref="Country"/>
        /// </summary>
        private readonly string _country;

        public string Country { get => _country; init => _country = value; }

        #endregion
        #region string CountryId;

        /// <summary>
        /// Backing field for <see cref="CountryId"/>
        /// </summary>
        private readonly string _countryId;

        public string CountryId { get => _countryId; init => _countryId = value; }

        #endregion
        #region string County;

        /// <summary>
        /// Backing field for <see cref="County"/>
        /// </summary>
        private readonly string _county;

        public string County { get => _county; init => _county = value; }

        #endregion
        #endregion

        #region Copy Constructor
        protected AddressJson(AddressJson original)
            : base(original)
        {
            _id = original._id;
            _isPrimary = original._isPrimary;
            _addressType = original._addressType;
            _addressLine1 = original._addressLine1;
            _addressLine2 = original._addressLine2;
            _addressLine3 = original._addressLine3;
            _city = original._city;
            _state = original._state;
            _countrySubdivisionId = original._countrySubdivisionId;
            _zipCode = original._zipCode;
            _country = original._country;
            _countryId = original._countryId;
            _county = original._county;
        }
        #endregion
        #region Default Constructor
        public AddressJson()
        {
        }
        #endregion


        #region Data Comparison Override

        protected override System.Type EqualityContract
        {
            get { return typeof(AddressJson); }
        }

        public virtual bool Equals(AddressJson other)
        {
            return ReferenceEquals(this, other)
                   || base.Equals(other)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Id, other.Id)
                   && System.Collections.Generic.EqualityComparer<bool?>.Default.Equals(this.IsPrimary, other.IsPrimary)
                   && System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Contacts.AddressType?>.Default.Equals(this.AddressType, other.AddressType)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.AddressLine1, other.AddressLine1)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.AddressLine2, other.AddressLine2)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.AddressLine3, other.AddressLine3)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.City, other.City)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.State, other.State)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.CountrySubdivisionId, other.CountrySubdivisionId)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.ZipCode, other.ZipCode)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.Country, other.Country)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.CountryId, other.CountryId)
                   && System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.County, other.County);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._id);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<bool?>.Default.GetHashCode(this._isPrimary);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<global::UniversalMigrator.Connectivity.FirmCentral.Contacts.AddressType?>.Default.GetHashCode(this._addressType);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._addressLine1);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._addressLine2);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._addressLine3);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._city);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._state);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._countrySubdivisionId);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._zipCode);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._country);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._countryId);
                hashCode = (hashCode * -1521134295) + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this._county);
                return hashCode;
            }
        }

        #endregion
    }

    #region Initializer
    #endregion
}
