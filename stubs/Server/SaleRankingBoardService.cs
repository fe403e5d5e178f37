// Stand-in for the application server's sales ranking board service, over the sample ledger.
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.BOS.Util;
using Kingdee.K3.DI.Contracts;

namespace Server
{
    public class SaleRankingBoardService : ISaleRankingBoardService
    {
        public JSONArray GetSaleOrgList(Context ctx) => Ledger.OrgsOf(ctx.UserId);

        public JSONObject GetMainDimensionRankingData(Context ctx, JSONObject jsParam) => Rank(Orders(jsParam), jsParam.GetValue<string>("Dimension"));

        public JSONObject GetAssistantDimensionRankingData(Context ctx, JSONObject jsParam) => Rank(ValueOrders(jsParam), jsParam.GetValue<string>("Assistant"));

        public JSONObject GetDetailData(Context ctx, JSONObject jsParam) => Ledger.DetailRows(ValueOrders(jsParam));

        public JSONObject GetSalePreBoardRole(Context ctx, JSONObject jsParam)
        {
            var user = Ledger.Users.First(u => u.Id == ctx.UserId);
            return new JSONObject { ["HasRight"] = user.OrgIds.Contains(jsParam.GetValue<long>("OrgId")), ["IsManager"] = user.Manager };
        }

        static IEnumerable<Order> Orders(JSONObject p) =>
            Ledger.Orders.Where(o => o.OrgId == p.GetValue<long>("OrgId") && o.Date >= p.GetValue<DateTime>("BeginDate") && o.Date <= p.GetValue<DateTime>("EndDate"));

        static IEnumerable<Order> ValueOrders(JSONObject p)
        {
            var name = NameBy(p.GetValue<string>("Dimension"));
            return Orders(p).Where(o => name(o) == p.GetValue<string>("Value"));
        }

        static Func<Order, string> NameBy(string dimension) => dimension switch
        {
            "Salesman" => o => o.Salesman,
            "Customer" => o => Ledger.CustomerName(o.CustomerId),
            "Material" => o => o.Material,
            _ => throw new ArgumentException("Unknown dimension: " + dimension)
        };

        static JSONObject Rank(IEnumerable<Order> orders, string dimension) => new()
        {
            ["Rows"] = new JSONArray(orders.GroupBy(NameBy(dimension)).Select(g => (Name: g.Key, Amount: g.Sum(o => o.Amount))).OrderByDescending(g => g.Amount)
                .Select((g, i) => new JSONObject { ["Rank"] = i + 1, ["Name"] = g.Name, ["Amount"] = g.Amount }))
        };
    }
}
