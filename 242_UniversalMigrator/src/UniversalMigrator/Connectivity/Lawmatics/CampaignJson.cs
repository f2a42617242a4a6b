/*
 * Campaign record pairing campaign attributes with campaign links through JsonBase.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CampaignJson :
    JsonBase<CampaignJsonAttributes, CampaignJsonLinks>;
