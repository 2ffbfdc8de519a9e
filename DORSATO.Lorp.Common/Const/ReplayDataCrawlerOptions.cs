/*
 * Two enums pick how replay data is crawled and when crawled data is saved, each with explicit
 * integer values.
 */
namespace DORSATO.Lorp.Common.Const
{
    public enum CrawlOptions
    {
        Normal = 0,
        NormalAndSaveSemiRaw = 1,
        SemiRawOnly = 2,
    }

    public enum CrawlSaveDataOptions
    {
        AdHocFileOnly = 0,
        AutoVehicle = 1,
        AutoAllReplays = 2,
        AutoVehicleAndAllReplays = 3,
    }
}
