// Stand-in for the application server's data: a small sample sales ledger held in memory.
using Kingdee.BOS.JSON;

namespace Server
{
    public record Org(long Id, string Name);
    public record User(long Id, long[] OrgIds, bool Manager);
    public record Customer(long Id, string Name, decimal CreditLimit);
    public record Order(long Id, long OrgId, long CustomerId, long CurrencyId, string Salesman, string Material, DateTime Date, DateTime DueDate, decimal Amount, decimal Paid);

    public static class Ledger
    {
        public static readonly Org[] Orgs = { new(1, "华东销售公司"), new(2, "华南销售公司") };

        public static readonly User[] Users = { new(100, new long[] { 1, 2 }, true), new(101, new long[] { 1 }, false) };

        public static readonly Customer[] Customers = { new(10, "星辰科技", 100000), new(11, "海天贸易", 50000), new(12, "远山电子", 5000) };

        public static readonly Order[] Orders =
        {
            O(1, 1, 10, 1, "张伟", "电机", "2024-01-05", "2024-02-05", 30000, 30000),
            O(2, 1, 10, 1, "李娜", "水泵", "2024-03-10", "2099-12-31", 20000, 0),
            O(3, 1, 11, 1, "张伟", "阀门", "2023-12-15", "2024-01-15", 15000, 5000),
            O(4, 1, 12, 1, "王强", "电机", "2024-03-20", "2099-12-31", 8000, 0),
            O(5, 2, 10, 1, "李娜", "电机", "2024-02-01", "2024-03-01", 12000, 0),
            O(6, 2, 11, 2, "王强", "水泵", "2024-03-05", "2099-12-31", 6000, 1000),
            O(7, 1, 10, 2, "王强", "阀门", "2024-03-25", "2024-04-25", 5000, 0),
            O(8, 1, 11, 1, "李娜", "电机", "2023-11-20", "2023-12-20", 4000, 4000),
        };

        static Order O(long id, long org, long customer, long currency, string salesman, string material, string date, string due, decimal amount, decimal paid) =>
            new(id, org, customer, currency, salesman, material, DateTime.Parse(date), DateTime.Parse(due), amount, paid);

        /// <summary>The organisations that a user holds, as [{"Id", "Name"}].</summary>
        public static JSONArray OrgsOf(long userId) =>
            new(Orgs.Where(o => Users.First(u => u.Id == userId).OrgIds.Contains(o.Id)).Select(o => new JSONObject { ["Id"] = o.Id, ["Name"] = o.Name }));

        public static string CustomerName(long id) => Customers.First(c => c.Id == id).Name;

        /// <summary>Orders as {"Rows": [{"FID", "Date", "Customer", "Salesman", "Material", "Amount"}]}.</summary>
        public static JSONObject DetailRows(IEnumerable<Order> orders) => new()
        {
            ["Rows"] = new JSONArray(orders.Select(o => new JSONObject { ["FID"] = o.Id, ["Date"] = o.Date.ToString("yyyy-MM-dd"), ["Customer"] = CustomerName(o.CustomerId), ["Salesman"] = o.Salesman, ["Material"] = o.Material, ["Amount"] = o.Amount }))
        };
    }
}
