/*
 * Declares the order risk operations: reading and saving risk card weights, as one config or one
 * per named config type, and getting a card's value, a risk score and customer info for a customer
 * and currency. ServiceFactory builds the implementation's type name by dropping the interface
 * name's first letter, so renaming the interface changes which Server class is loaded.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.Core;

namespace Kingdee.K3.DI.Contracts
{
    /// <summary>
    /// 订单风控服务
    /// </summary>
    public interface IOrderRiskService
    {
        OrderRiskcardConfig GetOrderRiskConfig(Context ctx, bool isDefault);

        JSONObject GetOrderRiskConfig(Context ctx, bool isDefault, string configType);

        bool UpdateRiskConfig(Context ctx, string config, out string message);

        bool UpdateRiskConfig(Context ctx, string config, string configType, out string message);

        JSONObject GetOrderRiskCardData(Context ctx, string cardkey, long fid, long saleOrgId, long settleOrgId, long lCustomerId, long lCurrencyId);

        JSONObject GetRiskScore(Context ctx, long fid, string tableName, long settleOrgId, long lCustomerId, long lCurrencyId, bool isDefault);

        decimal GetRiskScoreByConfigType(Context ctx, long fid, string tableName, long saleOrgId, long settleOrgId, long lCustomerId, long lCurrencyId, string configType);

        JSONObject GetCustomerInfoFunction(Context ctx, long lCustomerId, long lCurrencyId, string cardKey, string source);
    }
}
