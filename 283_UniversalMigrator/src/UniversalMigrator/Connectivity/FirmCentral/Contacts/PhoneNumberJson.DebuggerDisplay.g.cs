// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    public partial record PhoneNumberJson
    {
        #region DebuggerDisplay Support

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return
                base.GetDebuggerDisplayBuilder(Builder)
                    .Id.Add(Id)
                    .Type.Add(this.PhoneType)
                    .Data.Add(PhoneNumber)
                    .Status.IsDefault(IsPrimary.GetValueOrDefault());
        }


        #endregion
    }
}
