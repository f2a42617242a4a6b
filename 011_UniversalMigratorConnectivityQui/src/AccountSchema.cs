/*
 * Maps account fields to their JSON property names and defines the enums that the
 * "Classification", "AccountType" and "AccountSubType" values are read into. AccountSchema
 * supplies key strings only; the json-type on each summary names the C# type expected under the
 * key, and three of those types are the enums declared below. Because the members are const, their
 * strings are copied into calling code at compile time, so a changed key reaches callers only
 * after they are rebuilt.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    /// <summary>
    /// Constant names follow the code's own scheme rather than the wire names: Type1 is
    /// "AccountType", Type2 is "AccountSubType", Identifier_AccountNumber is "AcctNum", and
    /// Balance_Recursive is "CurrentBalanceWithSubAccounts". Lookups into JSON must use each
    /// constant's value, never its name. ParentAccountId carries a RefSchema object, so the
    /// parent's id sits under that object's "value" key.
    /// </summary>
    public static class AccountSchema
    {
        #region General Properties

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string SyncToken = "SyncToken";
        /// <summary json-type="CurrencyRef">
        /// 
        /// </summary>
        public const string CurrencyId = "CurrencyRef";
        /// <summary json-type="RefSchema">
        /// 
        /// </summary>
        public const string ParentAccountId = "ParentRef";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name = "Name";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Name_FullyQualified = "FullyQualifiedName";
        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Description = "Description";

        #endregion

        #region Settings

        /// <summary json-type="AccountClassification">
        /// 
        /// </summary>
        public const string Classification = "Classification";
        /// <summary json-type="AccountType1">
        /// 
        /// </summary>
        public const string Type1 = "AccountType";
        /// <summary json-type="AccountType2">
        /// 
        /// </summary>
        public const string Type2 = "AccountSubType";

        #endregion

        #region Identifiers

        /// <summary json-type="System.String">
        /// 
        /// </summary>
        public const string Identifier_AccountNumber = "AcctNum";

        #endregion

        #region State

        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsActive = "Active";
        /// <summary json-type="System.Boolean">
        /// 
        /// </summary>
        public const string IsSubAccount = "SubAccount";

        #endregion

        #region Financial

        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Balance = "CurrentBalance";
        /// <summary json-type="System.Decimal">
        /// 
        /// </summary>
        public const string Balance_Recursive = "CurrentBalanceWithSubAccounts";

        #endregion
    }
    /// <summary>
    /// Read from the "Classification" key; no member carries a naming attribute, so with a string
    /// enum converter the JSON text must equal a member name such as "Asset".
    /// </summary>
    public enum AccountClassification
    {
        /// <summary>
        /// Being first, Unknown has value 0, which is what default(AccountClassification) and any
        /// unassigned field of this type yield.
        /// </summary>
        Unknown,
        Asset,
        Equity,
        Expense,
        Liability,
        /// <summary>
        /// Members take implicit values 0 through 5 in declaration order, with Revenue at 5, so
        /// inserting a member earlier would renumber those after it wherever the numeric value is
        /// stored.
        /// </summary>
        Revenue
    }

    /// <summary>
    /// Read from the "AccountType" key. The JsonStringEnumMemberName attributes give the exact JSON
    /// text for each member, which lets strings containing spaces, such as "Other Current Asset",
    /// bind to C# identifiers when a string enum converter handles the value.
    /// </summary>
    public enum AccountType1
    {
        /// <summary>
        /// Unknown has no naming attribute, so it serializes under its identifier, and as the first
        /// member it is the 0 default.
        /// </summary>
        Unknown,
        /// <summary>
        /// The attribute text equals the identifier here, so the JSON string and member name
        /// coincide; the attribute still pins the text if the member is renamed.
        /// </summary>
        [JsonStringEnumMemberName("Bank")]
        Bank,
        /// <summary>
        /// The JSON form has spaces an identifier cannot hold; changing this string changes which
        /// incoming value binds to OtherCurrentAsset.
        /// </summary>
        [JsonStringEnumMemberName("Other Current Asset")]
        OtherCurrentAsset,
        [JsonStringEnumMemberName("Fixed Asset")]
        FixedAsset,
        [JsonStringEnumMemberName("Other Asset")]
        OtherAsset,
        [JsonStringEnumMemberName("Accounts Receivable")]
        AccountsReceivable,
        [JsonStringEnumMemberName("Equity")]
        Equity,
        [JsonStringEnumMemberName("Expense")]
        Expense,
        [JsonStringEnumMemberName("Other Expense")]
        OtherExpense,
        /// <summary>
        /// Mapped to "Cost of Goods Sold"; renaming the member leaves that JSON text unchanged
        /// because the attribute supplies it.
        /// </summary>
        [JsonStringEnumMemberName("Cost of Goods Sold")]
        CostOfGoodsSold,
        [JsonStringEnumMemberName("Accounts Payable")]
        AccountsPayable,
        [JsonStringEnumMemberName("Credit Card")]
        CreditCard,
        [JsonStringEnumMemberName("Long Term Liability")]
        LongTermLiability,
        [JsonStringEnumMemberName("Other Current Liability")]
        OtherCurrentLiability,
        [JsonStringEnumMemberName("Income")]
        Income,
        /// <summary>
        /// Last member, value 15, since implicit values run from Unknown at 0 in declaration order.
        /// </summary>
        [JsonStringEnumMemberName("Other Income")]
        OtherIncome
    }

    /// <summary>
    /// Read from the "AccountSubType" key. Unlike AccountType1, no member has a naming attribute,
    /// so each JSON string must equal an identifier as spelled, underscores included, as in
    /// Investment_Other; a converter given a naming policy would rewrite these names instead.
    /// </summary>
    public enum AccountType2
    {
        /// <summary>
        /// Value 0 and the default for unset fields; every member after it is numbered from here.
        /// </summary>
        Unknown,
        /// <summary>
        /// In AccountType1 the same name maps to "Accounts Payable" with a space, while here the
        /// JSON text is the bare identifier "AccountsPayable".
        /// </summary>
        AccountsPayable,
        AccountsReceivable,
        AccrualsAndDeferredIncome,
        AccruedLiabilities,
        /// <summary>
        /// Matched by this exact spelling; since no attribute pins the JSON text, altering the
        /// identifier changes the string it reads and writes.
        /// </summary>
        AccruedLongLermLiabilities,
        AccruedVacationPayable,
        AccumulatedAdjustment,
        AccumulatedAmortization,
        AccumulatedAmortizationOfOtherAssets,
        AccumulatedDepreciation,
        AccumulatedOtherComprehensiveIncome,
        AdvertisingPromotional,
        AllowanceForBadDebts,
        Amortization,
        AmortizationExpense,
        AppropriationsToDepreciation,
        AssetsAvailableForSale,
        AssetsHeldForSale,
        AssetsInCourseOfConstruction,
        Auto,
        AvailableForSaleFinancialAssets,
        BadDebts,
        BalWithGovtAuthorities,
        BankCharges,
        BankLoans,
        BorrowingCost,
        Buildings,
        CalledUpShareCapital,
        CalledUpShareCapitalNotPaid,
        CapitalReserves,
        CapitalWip,
        CashAndCashEquivalents,
        CashExpenditureExpense,
        CashOnHand,
        CashReceiptIncome,
        CharitableContributions,
        Checking,
        CommissionsAndFees,
        CommonStock,
        CostOfLabor,
        CostOfLaborCos,
        CostOfSales,
        /// <summary>
        /// Also present in AccountType1, where it serializes as "Credit Card"; here the text is
        /// "CreditCard".
        /// </summary>
        CreditCard,
        CumulativeDepreciationOnIntangibleAssets,
        CurrentLiabilities,
        CurrentPortionEmployeeBenefitsObligations,
        CurrentPortionOfObligationsUnderFinanceLeases,
        CurrentTaxLiability,
        DebtsRelatedToParticipatingInterests,
        DeferredTax,
        DeferredTaxExpense,
        DeferredTaxLiabilities,
        DepletableAssets,
        Depletion,
        Depreciation,
        DevelopmentCosts,
        DirectDepositPayable,
        DiscountsRefundsGiven,
        DistributionCosts,
        DividendDisbursed,
        DividendIncome,
        DividendsPayable,
        DuesSubscriptions,
        DutiesAndTaxes,
        EmployeeCashAdvances,
        Entertainment,
        EntertainmentMeals,
        EquipmentRental,
        EquipmentRentalCos,
        EquityInEarningsOfSubsiduaries,
        EstimatedTaxes,
        ExceptionalItems,
        ExchangeGainOrLoss,
        ExpenditureAuthorisationsAndLettersOfCredit,
        ExternalServices,
        ExtraordinaryCharges,
        ExtraordinaryItems,
        FederalIncomeTaxPayable,
        FinanceCosts,
        FixedAssetComputers,
        FixedAssetCopiers,
        FixedAssetFurniture,
        FixedAssetOtherToolsEquipment,
        FixedAssetPhone,
        FixedAssetPhotoVideo,
        FixedAssetSoftware,
        FreightAndDeliveryCost,
        Funds,
        FurnitureAndFixtures,
        GainLossOnSaleOfFixedAssets,
        GainLossOnSaleOfInvestments,
        GasAndFuel,
        GlobalTaxDeferred,
        GlobalTaxExpense,
        GlobalTaxPayable,
        GlobalTaxRefund,
        GlobalTaxSuspense,
        Goodwill,
        GovernmentAndOtherPublicAuthorities,
        GroupAndAssociates,
        Healthcare,
        HomeOffice,
        HomeOwnerRentalInsurance,
        IncomeTaxExpense,
        IncomeTaxOtherExpense,
        Insurance,
        InsurancePayable,
        IntangibleAssets,
        IntangibleAssetsUnderDevelopment,
        InterestEarned,
        InterestPaid,
        InterestPayables,
        InternalTransfers,
        /// <summary>
        /// Shares its identifier with ItemJsonType.Inventory, but the enums are distinct types, so
        /// a value of one cannot be assigned to the other without a cast.
        /// </summary>
        Inventory,
        /// <summary>
        /// The underscore is part of the serialized name, so the JSON text is
        /// "Investment_MortgageRealEstateLoans" unless a naming policy rewrites it.
        /// </summary>
        Investment_MortgageRealEstateLoans,
        Investment_Other,
        Investment_TaxExemptSecurities,
        Investment_USGovernmentObligations,
        InvestmentGrants,
        Investments,
        Land,
        LandAsset,
        LeaseBuyout,
        LeaseholdImprovements,
        LegalProfessionalFees,
        LiabilitiesRelatedToAssetsHeldForSale,
        Licenses,
        LineOfCredit,
        LoanPayable,
        LoansToOfficers,
        LoansToOthers,
        LoansToStockholders,
        LongTermBorrowings,
        LongTermDebit,
        LongTermEmployeeBenefitObligations,
        LongTermInvestments,
        LongTermLoansAndAdvancesToRelatedParties,
        LossOnDiscontinuedOperationsNetOfTax,
        LossOnDisposalOfAssets,
        MachineryAndEquipment,
        ManagementCompensation,
        MatCredit,
        MoneyMarket,
        MoneyReceivedAgainstShareWarrants,
        MortgageInterest,
        NonCurrentAssets,
        NonProfitIncome,
        NotesPayable,
        ObligationsUnderFinanceLeases,
        OfficeExpenses,
        OfficeGeneralAdministrativeExpenses,
        OpeningBalanceEquity,
        OperatingGrants,
        OrganizationalCosts,
        OtherBusinessExpenses,
        OtherConsumables,
        OtherCostsOfServiceCos,
        OtherCurrentAssets,
        OtherCurrentLiabilities,
        OtherCurrentOperatingCharges,
        OtherCurrentOperatingIncome,
        OtherEarMarkedBankAccounts,
        OtherExternalServices,
        OtherFixedAssets,
        OtherFreeReserves,
        OtherHomeOfficeExpenses,
        OtherIntangibleAssets,
        OtherInvestmentIncome,
        OtherLongTermAssets,
        OtherLongTermInvestments,
        OtherLongTermLiabilities,
        OtherLongTermLoansAndAdvances,
        OtherLongTermProvisions,
        OtherMiscellaneousExpense,
        OtherMiscellaneousIncome,
        OtherMiscellaneousServiceCost,
        OtherOperatingIncome,
        OtherPrimaryIncome,
        OtherRentalCosts,
        OtherSellingExpenses,
        OtherVehicleExpenses,
        OutstandingDuesMicroSmallEnterprise,
        OutstandingDuesOtherThanMicroSmallEnterprise,
        OwnersEquity,
        OwnWorkCapitalized,
        PaidInCapitalOrSurplus,
        ParkingAndTolls,
        ParticipatingInterests,
        PartnerContributions,
        PartnerDistributions,
        PartnersEquity,
        PayrollClearing,
        PayrollExpenses,
        PayrollTaxPayable,
        PenaltiesSettlements,
        PersonalExpense,
        PersonalIncome,
        PreferredStock,
        PrepaidExpenses,
        PrepaidExpensesPayable,
        PrepaymentsAndAccruedIncome,
        PriorPeriodItems,
        ProjectStudiesSurveysAssessments,
        PromotionalMeals,
        ProvisionForLiabilities,
        ProvisionForWarrantyObligations,
        ProvisionsCurrentAssets,
        ProvisionsCurrentLiabilities,
        ProvisionsFixedAssets,
        ProvisionsNonCurrentAssets,
        ProvisionsNonCurrentLiabilities,
        PurchasesRebates,
        RentAndLease,
        RentOrLeaseOfBuildings,
        RentsHeldInTrust,
        RentsInTrustLiability,
        RepairMaintenance,
        RepairsAndMaintenance,
        Retainage,
        RetainedEarnings,
        RevenueGeneral,
        SalesOfProductIncome,
        SalesRetail,
        SalesTaxPayable,
        SalesWholesale,
        Savings,
        SavingsByTaxScheme,
        SecurityDeposits,
        ServiceFeeIncome,
        ShareApplicationMoneyPendingAllotment,
        ShareCapital,
        ShareholderNotesPayable,
        ShippingAndDeliveryExpense,
        ShippingFreightDelivery,
        ShippingFreightDeliveryCos,
        ShortTermBorrowings,
        ShortTermInvestmentsInRelatedParties,
        ShortTermLoansAndAdvancesToRelatedParties,
        SocialSecurityAgencies,
        StaffAndRelatedLiabilityAccounts,
        StaffAndRelatedLongTermLiabilityAccounts,
        StaffCosts,
        StateLocalIncomeTaxPayable,
        Sundry,
        SundryDebtorsAndCreditors,
        SuppliesMaterials,
        SuppliesMaterialsCogs,
        TaxesPaid,
        TaxExemptInterest,
        TaxRoundoffGainOrLoss,
        TradeAndOtherPayables,
        TradeAndOtherReceivablesAccumulatedDepletion,
        Travel,
        TravelExpensesGeneralAndAdminExpenses,
        TravelExpensesSellingExpense,
        TravelMeals,
        TreasuryStock,
        TrustAccounts,
        TrustAccountsLiabilities,
        UnappliedCashBillPaymentExpense,
        UnappliedCashPaymentIncome,
        UndepositedFunds,
        UnrealisedLossOnSecuritiesNetOfTax,
        Utilities,
        Vehicle,
        VehicleInsurance,
        VehicleLease,
        VehicleLoan,
        VehicleLoanInterest,
        VehicleRegistration,
        VehicleRepairs,
        Vehicles,
        /// <summary>
        /// Last member; appending new sub-types after it keeps the numeric values of existing
        /// members unchanged, whereas inserting one mid-list shifts every later value by one.
        /// </summary>
        WashAndRoadServices
    }
}
