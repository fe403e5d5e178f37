/*
 * Declares the sales ranking board operations: sale organisations, main and assistant dimension
 * rankings, detail rows and the caller's board role, the last four read from a JSON parameter
 * object.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;

namespace Kingdee.K3.DI.Contracts
{
    /// <summary>
    /// 销售排行看板服务
    /// </summary>
    public interface ISaleRankingBoardService
    {
        JSONArray GetSaleOrgList(Context ctx);

        JSONObject GetMainDimensionRankingData(Context ctx, JSONObject jsParam);

        JSONObject GetAssistantDimensionRankingData(Context ctx, JSONObject jsParam);

        JSONObject GetDetailData(Context ctx, JSONObject jsParam);

        JSONObject GetSalePreBoardRole(Context ctx, JSONObject jsParam);
    }
}
