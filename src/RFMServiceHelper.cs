/*
 * Wraps the IRFMDataService operations behind static methods for callers that hold a Context. Each
 * method asks ServiceFactory for a service bound to that Context and forwards the context along
 * with any JSONObject or id argument as given. It returns the service's JSONObject, JSONArray or
 * bool, and closes the service in a finally block, so the instance is released even when the
 * forwarded call throws. Nothing is cached between calls, so every call pays for its own acquire
 * and close, and no call depends on another having run first. This class neither reads nor checks
 * the JSON payloads that carry the request and response shapes.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.Contracts;

namespace Kingdee.K3.DI.ServiceHelper
{
    /// <summary>
    /// A stateless holder of static forwarders, with no fields for callers to share.
    /// </summary>
    public class RFMServiceHelper
    {


        /// <summary>
        /// 获取雷达图数据
        /// </summary>
        public static JSONObject GetProfile(Context ctx)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetProfile(ctx);
            }
            finally
            {
                // Closing in finally keeps the service from being left open when GetProfile
                // throws. Without it, each failed call would leave its instance unclosed.
                ServiceFactory.CloseService(serViceRFMData);
            }
        }
        /// <summary>
        /// 获取组织
        /// </summary>
        public static JSONArray GetOrg(Context ctx, long userId)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                // userId is forwarded as a separate argument rather than taken from ctx here, so
                // the caller chooses which user's organizations are requested.
                return serViceRFMData.GetOrg(ctx, userId);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }
        /// <summary>
        /// Returns the service's bool unchanged. jsdata is passed as the same reference the caller
        /// built, since this method makes no copy of it.
        /// </summary>
        public static bool SaveProfile(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.SaveProfile(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }
        /// <summary>
        /// 获取平均值
        /// </summary>
        public static JSONArray GetAvgData(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                // No null or empty check is made on jsdata here, so whatever the caller supplies
                // reaches the service as is.
                return serViceRFMData.GetAvgData(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }

        /// <summary>
        /// 获取RFM人数地图数据
        /// </summary>
        public static JSONObject GetRFMCount(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetRFMCount(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }

        /// <summary>
        /// 获取RFM结果数据
        /// </summary>
        public static JSONObject GetRFMResult(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetRFMResult(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }

        /// <summary>
        /// 获取RFM详细列表数据
        /// </summary>
        public static JSONObject GetRFMResultDetail(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetRFMResultDetail(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }

        /// <summary>
        /// 获取RFM结果分布图
        /// </summary>
        public static JSONObject GetResultProfile(Context ctx)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                // Like GetProfile, this takes only the context and has no request object to
                // forward.
                return serViceRFMData.GetResultProfile(ctx);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }

        /// <summary>
        /// 获取RFM列表RFM值按类型
        /// </summary>
        public static JSONObject GetRFMResultCountByType(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetRFMResultCountByType(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }
        /// <summary>
        /// 按类型获取RFM详细数据
        /// </summary>
        public static JSONObject GetRFMResultDetaileByType(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetRFMResultDetaileByType(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }
        /// <summary>
        /// 获取客户数据
        /// </summary>
        public static JSONObject GetCustomers(Context ctx, JSONObject jsdata)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return serViceRFMData.GetCustomers(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }
        public static JSONArray GetLabelSoucre(Context ctx,JSONObject jsdata)
        {
            // Declares the local with the interface type instead of var. The flow is otherwise the
            // same acquire, forward and close sequence used by every other method in the class.
            IRFMDataService iRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                return iRFMData.GetLabelSoucre(ctx, jsdata);
            }
            finally
            {
                ServiceFactory.CloseService(iRFMData);
            }
        }
        /// <summary>
        /// 获取授权结果
        /// </summary>
        public static JSONObject GetverifyLicense(Context ctx)
        {
            var serViceRFMData = ServiceFactory.GetService<IRFMDataService>(ctx);
            try
            {
                // Like every other method here, this closes the service in finally even if the
                // call throws, so repeated calls do not accumulate open instances.
                return serViceRFMData.GetverifyLicense(ctx);
            }
            finally
            {
                ServiceFactory.CloseService(serViceRFMData);
            }
        }

    }
}
