/*
 * Exposes app and source-data schema version strings as reassignable static fields.
 */
namespace DORSATO.Lorp.Common.Helpers
{
    public class LorpAppAndDataSchemaVersioningHelper
    {
        public static string LorpAppVersion = "v1.1";
        public static string LorpSourcedataSchemaVersion = "0.8";
    }
}
