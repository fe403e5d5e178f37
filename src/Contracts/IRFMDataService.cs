/*
 * Declares the RFM customer analysis operations: reading and saving the profile, listing a user's
 * organisations and customers, and computing averages, counts, result rows and their drill-downs
 * by type or customer from JSON queries, plus type labels and a licence check.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;

namespace Kingdee.K3.DI.Contracts
{
    /// <summary>
    /// RFM客户分析服务
    /// </summary>
    public interface IRFMDataService
    {
        JSONObject GetProfile(Context ctx);

        JSONArray GetOrg(Context ctx, long userId);

        bool SaveProfile(Context ctx, JSONObject jsdata);

        JSONArray GetAvgData(Context ctx, JSONObject jsdata);

        JSONObject GetRFMCount(Context ctx, JSONObject jsdata);

        JSONObject GetRFMResult(Context ctx, JSONObject jsdata);

        JSONObject GetRFMResultDetail(Context ctx, JSONObject jsdata);

        JSONObject GetResultProfile(Context ctx);

        JSONObject GetRFMResultCountByType(Context ctx, JSONObject jsdata);

        JSONObject GetRFMResultDetaileByType(Context ctx, JSONObject jsdata);

        JSONObject GetCustomers(Context ctx, JSONObject jsdata);

        JSONArray GetLabelSoucre(Context ctx, JSONObject jsdata);

        JSONObject GetverifyLicense(Context ctx);
    }
}
