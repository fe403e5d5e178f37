/*
 * Exposes the order-risk operations as static calls, so callers never hold a service instance
 * themselves. Every method follows one pattern: it obtains an IOrderRiskService for the given
 * Context from ServiceFactory, forwards its arguments unchanged, and returns the service's result.
 * The service is closed in a finally block, so it is released whether the forwarded call returns
 * or throws. GetService runs before the try, so if acquiring the service fails there is nothing to
 * close and CloseService is not reached. No state is kept between calls, so each call acquires and
 * releases its own instance, and the methods may be called in any order.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.Contracts;
using Kingdee.K3.DI.Core;

namespace Kingdee.K3.DI.ServiceHelper
{
    /// <summary>
    /// Has no fields and only static members, so nothing is shared between callers or between
    /// calls.
    /// </summary>
    public class OrderRiskServiceHelper
    {
        #region get OrderRisk config

        /// <summary>
        /// isDefault is passed through untouched, and the service decides what it selects. This
        /// overload returns the typed OrderRiskcardConfig.
        /// </summary>
        public static OrderRiskcardConfig GetOrderRiskConfig(Context ctx, bool isDefault)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.GetOrderRiskConfig(ctx,isDefault);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }
        /// <summary>
        /// Same acquire, forward and close flow as the overload above, with configType forwarded as
        /// well. The result comes back as a JSONObject rather than an OrderRiskcardConfig.
        /// </summary>
        public static JSONObject GetOrderRiskConfig(Context ctx, bool isDefault, string configType)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.GetOrderRiskConfig(ctx, isDefault, configType);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }

        /// <summary>
        /// 配置风控卡片
        /// </summary>
        /// <param name="config">配置数据</param>
        public static bool UpdateRiskConfig(Context ctx, string config, out string message)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                // The service call assigns the out message. If that call throws, the finally block
                // still closes the service, but the caller never sees message because the
                // exception propagates instead.
                return serViceOrderRisk.UpdateRiskConfig(ctx, config, out message);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }
        public static bool UpdateRiskConfig(Context ctx, string config, string configType, out string message)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.UpdateRiskConfig(ctx, config, configType, out message);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }
        #endregion

        public static JSONObject GetOrderRiskCardData(Context ctx, string cardkey, long fid, long saleOrgId, long settleOrgId, long lCustomerId, long lCurrencyId)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.GetOrderRiskCardData(ctx, cardkey, fid, saleOrgId, settleOrgId, lCustomerId, lCurrencyId);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }

        /// <summary>
        /// Unlike GetRiskScoreByConfigType, this takes no saleOrgId or configType but does take
        /// isDefault, and it returns the score inside a JSONObject rather than as a decimal.
        /// </summary>
        public static JSONObject GetRiskScore(Context ctx, long fid, string tableName, long settleOrgId, long lCustomerId, long lCurrencyId, bool isDefault)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.GetRiskScore(ctx, fid, tableName, settleOrgId, lCustomerId, lCurrencyId, isDefault);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }

        /// <summary>
        /// 根据类型获取风险评分
        /// </summary>
        public static decimal GetRiskScoreByConfigType(Context ctx, long fid, string tableName, long saleOrgId, long settleOrgId, long lCustomerId, long lCurrencyId, string configType)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.GetRiskScoreByConfigType(ctx, fid, tableName, saleOrgId, settleOrgId, lCustomerId, lCurrencyId, configType);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }
        public static JSONObject GetCustomerInfoFunction(Context ctx, long lCustomerId, long lCurrencyId, string cardKey, string source)
        {
            var serViceOrderRisk = ServiceFactory.GetService<IOrderRiskService>(ctx);
            try
            {
                return serViceOrderRisk.GetCustomerInfoFunction(ctx, lCustomerId, lCurrencyId, cardKey, source);
            }
            finally
            {
                ServiceFactory.CloseService(serViceOrderRisk);
            }
        }
    }
}
