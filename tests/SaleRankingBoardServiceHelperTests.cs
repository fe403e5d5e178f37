/*
 * Checks the sales ranking helper over organisation 1's orders within an inclusive date range, as
 * manager user 100 or as user 101, who holds only organisation 1. Rows flattens a result into text
 * that the RFM tests reuse.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.ServiceHelper;
using Xunit;

public class SaleRankingBoardServiceHelperTests
{
    static readonly Context Manager = new() { UserId = 100 };

    /// <summary>
    /// The range ends on order 7's day and still counts it; the two orders before its start fall
    /// outside.
    /// </summary>
    static JSONObject Param(string dimension) => new() { ["OrgId"] = 1L, ["Dimension"] = dimension, ["BeginDate"] = "2024-01-01", ["EndDate"] = "2024-03-25" };

    /// <summary>
    /// Joins each row's values with commas in the row's key order, and rows with semicolons.
    /// </summary>
    internal static string Rows(JSONObject result) => string.Join(";", ((JSONArray)result["Rows"]).Cast<JSONObject>().Select(r => string.Join(",", r.Values)));

    [Fact]
    public void OrgListHoldsTheUsersOrganisations()
    {
        Assert.Equal("[{\"Id\":1,\"Name\":\"华东销售公司\"}]", SaleRankingBoardServiceHelper.GetSaleOrgList(new Context { UserId = 101 }).ToString());
    }

    [Fact]
    public void MainRankingSumsTheOrdersInTheDateRange()
    {
        // The third salesman sums orders 4 and 7: 8000 + 5000 = 13000.
        Assert.Equal("1,张伟,30000;2,李娜,20000;3,王强,13000", Rows(SaleRankingBoardServiceHelper.GetMainDimensionRankingData(Manager, Param("Salesman"))));
    }

    [Fact]
    public void AssistantRankingKeepsTheMainValuesOrders()
    {
        var param = Param("Customer");
        param["Value"] = "星辰科技";
        param["Assistant"] = "Material";
        // Only customer 10's orders in range are ranked again, now by material.
        Assert.Equal("1,电机,30000;2,水泵,20000;3,阀门,5000", Rows(SaleRankingBoardServiceHelper.GetAssistantDimensionRankingData(Manager, param)));
    }

    [Fact]
    public void DetailListsTheMainValuesOrders()
    {
        var param = Param("Salesman");
        param["Value"] = "王强";
        Assert.Equal("4,2024-03-20,远山电子,王强,电机,8000;7,2024-03-25,星辰科技,王强,阀门,5000", Rows(SaleRankingBoardServiceHelper.GetDetailData(Manager, param)));
    }

    [Fact]
    public void RoleTellsRightAndManager()
    {
        var role = SaleRankingBoardServiceHelper.GetSalePreBoardRole(new Context { UserId = 101 }, new JSONObject { ["OrgId"] = 2L });
        Assert.Equal("{\"HasRight\":false,\"IsManager\":false}", role.ToString());
        // User 100 holds both organisations, so the right is granted.
        Assert.Equal(true, SaleRankingBoardServiceHelper.GetSalePreBoardRole(Manager, new JSONObject { ["OrgId"] = 2L })["HasRight"]);
    }

    [Fact]
    public void UnknownDimensionThrows()
    {
        var error = Assert.Throws<ArgumentException>(() => SaleRankingBoardServiceHelper.GetMainDimensionRankingData(Manager, Param("Region")));
        Assert.Contains("Region", error.Message);
    }
}
