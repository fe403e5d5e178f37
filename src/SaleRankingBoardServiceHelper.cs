/*
 * Forwards sales ranking board requests to ISaleRankingBoardService through static methods. Each
 * call obtains a service for the Context and passes the context, plus the caller's JSONObject
 * parameter where there is one, through unchanged. It returns the service's result and closes the
 * service in finally, so no instance outlives a call, even on an exception.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.Contracts;

namespace Kingdee.K3.DI.ServiceHelper
{
    public class SaleRankingBoardServiceHelper
    {
        /// <summary>
        /// This is the only method here without a jsParam, and the only one that returns a
        /// JSONArray; the others return a JSONObject.
        /// </summary>
        public static JSONArray GetSaleOrgList(Context ctx)
        {
            var service = ServiceFactory.GetService<ISaleRankingBoardService>(ctx);
            try
            {
                return service.GetSaleOrgList(ctx);
            }
            finally
            {
                // Runs after both a normal return and a thrown exception. GetService sits before
                // the try, so a failed acquisition never reaches this close.
                ServiceFactory.CloseService(service);
            }
        }

        public static JSONObject GetMainDimensionRankingData(Context ctx, JSONObject jsParam)
        {
            var service = ServiceFactory.GetService<ISaleRankingBoardService>(ctx);
            try
            {
                return service.GetMainDimensionRankingData(ctx, jsParam);
            }
            finally
            {
                ServiceFactory.CloseService(service);
            }
        }

        public static JSONObject GetAssistantDimensionRankingData(Context ctx, JSONObject jsParam)
        {
            var service = ServiceFactory.GetService<ISaleRankingBoardService>(ctx);
            try
            {
                return service.GetAssistantDimensionRankingData(ctx, jsParam);
            }
            finally
            {
                ServiceFactory.CloseService(service);
            }
        }

        public static JSONObject GetDetailData(Context ctx, JSONObject jsParam)
        {
            var service = ServiceFactory.GetService<ISaleRankingBoardService>(ctx);
            try
            {
                return service.GetDetailData(ctx, jsParam);
            }
            finally
            {
                ServiceFactory.CloseService(service);
            }
        }

        public static JSONObject GetSalePreBoardRole(Context ctx, JSONObject jsParam)
        {
            var service = ServiceFactory.GetService<ISaleRankingBoardService>(ctx);
            try
            {
                return service.GetSalePreBoardRole(ctx, jsParam);
            }
            finally
            {
                ServiceFactory.CloseService(service);
            }
        }
    }
}
