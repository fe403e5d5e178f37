/*
 * Checks the order risk helper over the sample ledger: per-type configs saved, rejected and read
 * back, and card values, scores and customer info for given organisations. Saved configs outlast
 * each call, so each test that saves uses its own config type, and UnsavedType, never saved, reads
 * back the built-in weights.
 */
using Kingdee.BOS;
using Kingdee.K3.DI.ServiceHelper;
using Xunit;

public class OrderRiskServiceHelperTests
{
    static readonly Context Ctx = new() { UserId = 100 };

    [Fact]
    public void ConfigIsSavedAndReadBack()
    {
        Assert.True(OrderRiskServiceHelper.UpdateRiskConfig(Ctx, "{\"Cards\":{\"Credit\":100}}", out var message));
        Assert.Equal("Config saved", message);
        Assert.Equal(100m, OrderRiskServiceHelper.GetOrderRiskConfig(Ctx, false).Cards["Credit"]);
        // With isDefault true the weights just saved are ignored and the built-in ones come back.
        Assert.Equal(40m, OrderRiskServiceHelper.GetOrderRiskConfig(Ctx, true).Cards["Overdue"]);
        Assert.True(OrderRiskServiceHelper.UpdateRiskConfig(Ctx, "{\"Cards\":{\"Overdue\":30}}", "SavedType", out _));
        Assert.Equal("{\"Cards\":{\"Overdue\":30}}", OrderRiskServiceHelper.GetOrderRiskConfig(Ctx, false, "SavedType").ToString());
        Assert.Equal("{\"Cards\":{\"Credit\":60,\"Overdue\":40}}", OrderRiskServiceHelper.GetOrderRiskConfig(Ctx, false, "UnsavedType").ToString());
    }

    [Fact]
    public void RejectedConfigLeavesTheKeptOne()
    {
        Assert.True(OrderRiskServiceHelper.UpdateRiskConfig(Ctx, "{\"Cards\":{\"Credit\":80}}", "RejectType", out _));
        // Unparseable JSON, no cards, an unknown card and a negative weight must each fail.
        foreach (var config in new[] { "{", "{\"Cards\":{}}", "{\"Cards\":{\"Sales\":1}}", "{\"Cards\":{\"Credit\":-1}}" })
        {
            Assert.False(OrderRiskServiceHelper.UpdateRiskConfig(Ctx, config, "RejectType", out var message));
            Assert.NotEqual("Config saved", message);
        }
        Assert.Equal("{\"Cards\":{\"Credit\":80}}", OrderRiskServiceHelper.GetOrderRiskConfig(Ctx, false, "RejectType").ToString());
    }

    [Fact]
    public void CardDataFollowsTheSettlementOrganisation()
    {
        // Settlement organisation 2 holds one unpaid, past-due currency-1 order of customer 10, so
        // Overdue is 1; organisation 1 holds only a paid order and one not yet due, so 0.
        Assert.Equal(1m, OrderRiskServiceHelper.GetOrderRiskCardData(Ctx, "Overdue", 0, 1, 2, 10, 1)["Value"]);
        Assert.Equal(0m, OrderRiskServiceHelper.GetOrderRiskCardData(Ctx, "Overdue", 0, 2, 1, 10, 1)["Value"]);
        // Customer 12 owes 8000 against a 5000 limit; the ratio 1.6 is capped at 1.
        Assert.Equal(1m, OrderRiskServiceHelper.GetOrderRiskCardData(Ctx, "Credit", 0, 1, 1, 12, 1)["Value"]);
        Assert.Throws<ArgumentException>(() => OrderRiskServiceHelper.GetOrderRiskCardData(Ctx, "Sales", 0, 1, 1, 10, 1));
    }

    [Fact]
    public void ScoreWeighsTheCardsOfTheSettlementOrganisation()
    {
        // Built-in weights 60 and 40: 20000 open of a 100000 limit gives 60 times 0.2 = 12, and
        // nothing open is overdue.
        Assert.Equal(12m, OrderRiskServiceHelper.GetRiskScore(Ctx, 0, "", 1, 10, 1, true)["Score"]);
        // Settlement organisation 2: 12000 open, all overdue, so 60 times 0.12 plus 40 times 1 =
        // 47.2.
        Assert.Equal(47.2m, OrderRiskServiceHelper.GetRiskScoreByConfigType(Ctx, 0, "", 1, 2, 10, 1, "UnsavedType"));
        Assert.True(OrderRiskServiceHelper.UpdateRiskConfig(Ctx, "{\"Cards\":{\"Overdue\":100}}", "ScoreType", out _));
        Assert.Equal(100m, OrderRiskServiceHelper.GetRiskScoreByConfigType(Ctx, 0, "", 1, 2, 10, 1, "ScoreType"));
    }

    [Fact]
    public void CustomerInfoSpansAllOrganisations()
    {
        // Organisation 0 takes customer 10's currency-1 orders in every organisation: 12000
        // overdue out of 32000 open is 0.375.
        Assert.Equal("{\"Name\":\"星辰科技\",\"CreditLimit\":100000,\"Value\":0.375}", OrderRiskServiceHelper.GetCustomerInfoFunction(Ctx, 10, 1, "Overdue", "").ToString());
    }
}
