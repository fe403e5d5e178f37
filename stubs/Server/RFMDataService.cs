// Stand-in for the application server's RFM customer analysis service, over the sample ledger.
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.BOS.Util;
using Kingdee.K3.DI.Contracts;

namespace Server
{
    public class RFMDataService : IRFMDataService
    {
        static readonly string[] Keys = { "R", "F", "M" };
        static readonly string[] Types = { "HHH", "LHH", "HLH", "LLH", "HHL", "LHL", "HLL", "LLL" };
        static readonly string[] Labels = { "重要价值客户", "重要保持客户", "重要发展客户", "重要挽留客户", "一般价值客户", "一般保持客户", "一般发展客户", "一般挽留客户" };
        static decimal[] profile = { 90, 2, 10000 };
        static readonly Dictionary<long, List<JSONObject>> LastResults = new();

        public JSONObject GetProfile(Context ctx)
        {
            var js = new JSONObject();
            for (var i = 0; i < Keys.Length; i++) js[Keys[i]] = profile[i];
            return js;
        }

        public JSONArray GetOrg(Context ctx, long userId) => Ledger.OrgsOf(userId);

        public bool SaveProfile(Context ctx, JSONObject jsdata)
        {
            var values = Keys.Select(k => jsdata.GetValue<decimal>(k)).ToArray();
            if (values.Any(v => v <= 0)) return false;
            profile = values;
            return true;
        }

        public JSONArray GetAvgData(Context ctx, JSONObject jsdata)
        {
            var rows = Rows(jsdata);
            return new JSONArray(Keys.Select(k => (object)(rows.Count == 0 ? 0 : rows.Average(r => r.GetValue<decimal>(k)))));
        }

        public JSONObject GetRFMCount(Context ctx, JSONObject jsdata) => Count(Rows(jsdata));

        public JSONObject GetRFMResult(Context ctx, JSONObject jsdata)
        {
            var rows = Rows(jsdata);
            lock (LastResults) LastResults[ctx.UserId] = rows;
            return new JSONObject { ["Rows"] = new JSONArray(rows) };
        }

        public JSONObject GetRFMResultDetail(Context ctx, JSONObject jsdata) =>
            Ledger.DetailRows(Orders(jsdata).Where(o => o.CustomerId == jsdata.GetValue<long>("CustomerId")));

        public JSONObject GetResultProfile(Context ctx)
        {
            lock (LastResults) return Count(LastResults.GetValueOrDefault(ctx.UserId, new()));
        }

        public JSONObject GetRFMResultCountByType(Context ctx, JSONObject jsdata)
        {
            var rows = RowsOfType(jsdata);
            return new JSONObject { ["Count"] = rows.Count, ["M"] = rows.Sum(r => r.GetValue<decimal>("M")) };
        }

        public JSONObject GetRFMResultDetaileByType(Context ctx, JSONObject jsdata) => new() { ["Rows"] = new JSONArray(RowsOfType(jsdata)) };

        public JSONObject GetCustomers(Context ctx, JSONObject jsdata)
        {
            var name = jsdata.GetValue<string>("Name");
            return new JSONObject { ["Rows"] = new JSONArray(Ledger.Customers.Where(c => string.IsNullOrEmpty(name) || c.Name.Contains(name)).Select(c => new JSONObject { ["Id"] = c.Id, ["Name"] = c.Name })) };
        }

        public JSONArray GetLabelSoucre(Context ctx, JSONObject jsdata) => new(Types.Zip(Labels, (t, l) => new JSONObject { ["Type"] = t, ["Name"] = l }));

        /// <summary>No licence server can be had here: the check always refuses.</summary>
        public JSONObject GetverifyLicense(Context ctx) => new() { ["IsSuccess"] = false, ["Message"] = "授权验证失败：无可用的授权服务" };

        static IEnumerable<Order> Orders(JSONObject p) => Ledger.Orders.Where(o => o.OrgId == p.GetValue<long>("OrgId") && o.Date <= p.GetValue<DateTime>("Date"));

        /// <summary>One row per customer of OrgId with orders on or before Date.</summary>
        static List<JSONObject> Rows(JSONObject p)
        {
            var date = p.GetValue<DateTime>("Date");
            var limits = profile;
            return Orders(p).GroupBy(o => o.CustomerId).OrderBy(g => g.Key).Select(g =>
            {
                var (r, f, m) = ((date - g.Max(o => o.Date)).Days, g.Count(), g.Sum(o => o.Amount));
                var type = $"{(r <= limits[0] ? 'H' : 'L')}{(f >= limits[1] ? 'H' : 'L')}{(m >= limits[2] ? 'H' : 'L')}";
                return new JSONObject { ["CustomerId"] = g.Key, ["Name"] = Ledger.CustomerName(g.Key), ["R"] = r, ["F"] = f, ["M"] = m, ["Type"] = type };
            }).ToList();
        }

        static List<JSONObject> RowsOfType(JSONObject p) => Rows(p).Where(r => (string)r["Type"] == p.GetValue<string>("Type")).ToList();

        static JSONObject Count(List<JSONObject> rows)
        {
            var js = new JSONObject();
            foreach (var type in Types) js[type] = rows.Count(r => (string)r["Type"] == type);
            return js;
        }
    }
}
