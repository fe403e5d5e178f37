/*
 * Checks the RFM helper over organisation 1's sample orders up to one query day, where the default
 * profile (R at most 90, F at least 2, M at least 10000) makes customers 10, 11 and 12 HHH, LHH
 * and HLL. Profile and kept results persist between calls, so changes are undone or made as a user
 * no other test here uses.
 */
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.ServiceHelper;
using Xunit;
using static SaleRankingBoardServiceHelperTests;

public class RFMServiceHelperTests
{
    static readonly Context Ctx = new() { UserId = 100 };

    /// <summary>
    /// Adds one extra key, such as Type or CustomerId, to the common query when given.
    /// </summary>
    static JSONObject Param(string key = null, object value = null)
    {
        var param = new JSONObject { ["OrgId"] = 1L, ["Date"] = "2024-03-31" };
        if (key != null) param[key] = value;
        return param;
    }

    [Fact]
    public void SavedProfileMovesACustomerAndAnIncompleteOneIsRefused()
    {
        var old = RFMServiceHelper.GetProfile(Ctx);
        Assert.Equal("{\"R\":90,\"F\":2,\"M\":10000}", old.ToString());
        try
        {
            Assert.True(RFMServiceHelper.SaveProfile(Ctx, new JSONObject { ["R"] = 120, ["F"] = 2, ["M"] = 10000 }));
            // This profile lacks M and is refused, so R stays 120.
            Assert.False(RFMServiceHelper.SaveProfile(Ctx, new JSONObject { ["R"] = 30, ["F"] = 2 }));
            Assert.Equal(120m, RFMServiceHelper.GetProfile(Ctx)["R"]);
            // With R allowed up to 120, customer 11's 107 days now count as H, making it the
            // second HHH row.
            Assert.Equal("11,海天贸易,107,2,19000,HHH", Rows(RFMServiceHelper.GetRFMResultDetaileByType(Ctx, Param("Type", "HHH"))).Split(';')[1]);
        }
        finally
        {
            // Restores the default thresholds that the other tests' expected types depend on.
            RFMServiceHelper.SaveProfile(Ctx, old);
        }
    }

    [Fact]
    public void OrgListHoldsTheUsersOrganisations()
    {
        Assert.Equal("[{\"Id\":1,\"Name\":\"华东销售公司\"}]", RFMServiceHelper.GetOrg(Ctx, 101).ToString());
    }

    [Fact]
    public void ResultIsKeptForTheDistribution()
    {
        var user = new Context { UserId = 101 };
        // No RFM result has been asked for as user 101, so every type count is 0.
        Assert.All(RFMServiceHelper.GetResultProfile(user).Values, count => Assert.Equal(0, count));
        // R counts days from a customer's last order to the query day: customer 11's last order is
        // 107 days back, over the 90 limit, hence LHH.
        Assert.Equal("10,星辰科技,6,3,55000,HHH;11,海天贸易,107,2,19000,LHH;12,远山电子,11,1,8000,HLL", Rows(RFMServiceHelper.GetRFMResult(user, Param())));
        Assert.Equal("{\"HHH\":1,\"LHH\":1,\"HLH\":0,\"LLH\":0,\"HHL\":0,\"LHL\":0,\"HLL\":1,\"LLL\":0}", RFMServiceHelper.GetResultProfile(user).ToString());
    }

    [Fact]
    public void CountsAndAverages()
    {
        Assert.Equal("{\"HHH\":1,\"LHH\":1,\"HLH\":0,\"LLH\":0,\"HHL\":0,\"LHL\":0,\"HLL\":1,\"LLL\":0}", RFMServiceHelper.GetRFMCount(Ctx, Param()).ToString());
        // Averages over the three rows: R is (6 + 107 + 11) / 3, F is (3 + 2 + 1) / 3, M is 82000
        // / 3.
        Assert.Equal(new[] { 41.33m, 2m, 27333.33m }, RFMServiceHelper.GetAvgData(Ctx, Param()).Select(a => Math.Round((decimal)a, 2)));
        // A query day before every order gives no rows, and each average is then 0.
        Assert.Equal("[0,0,0]", RFMServiceHelper.GetAvgData(Ctx, new JSONObject { ["OrgId"] = 1L, ["Date"] = "2000-01-01" }).ToString());
    }

    [Fact]
    public void DrillDownsByTypeAndCustomer()
    {
        Assert.Equal("{\"Count\":1,\"M\":19000}", RFMServiceHelper.GetRFMResultCountByType(Ctx, Param("Type", "LHH")).ToString());
        Assert.Equal("12,远山电子,11,1,8000,HLL", Rows(RFMServiceHelper.GetRFMResultDetaileByType(Ctx, Param("Type", "HLL"))));
        // Customer 11's orders come in ledger order, the later-dated one first, not sorted by
        // date.
        Assert.Equal("3,2023-12-15,海天贸易,张伟,阀门,15000;8,2023-11-20,海天贸易,李娜,电机,4000", Rows(RFMServiceHelper.GetRFMResultDetail(Ctx, Param("CustomerId", 11L))));
    }

    [Fact]
    public void CustomersMatchTheName()
    {
        Assert.Equal("11,海天贸易", Rows(RFMServiceHelper.GetCustomers(Ctx, new JSONObject { ["Name"] = "天" })));
        Assert.Equal(3, ((JSONArray)RFMServiceHelper.GetCustomers(Ctx, new JSONObject())["Rows"]).Count);
    }

    [Fact]
    public void LabelsNameTheEightTypes()
    {
        var labels = RFMServiceHelper.GetLabelSoucre(Ctx, new JSONObject());
        Assert.Equal(8, labels.Count);
        // Types and labels pair by position, so the fourth type gets the fourth label.
        Assert.Equal("{\"Type\":\"LLH\",\"Name\":\"重要挽留客户\"}", labels[3].ToString());
    }

    [Fact]
    public void LicenceIsRefused()
    {
        Assert.Equal(false, RFMServiceHelper.GetverifyLicense(Ctx)["IsSuccess"]);
    }
}
