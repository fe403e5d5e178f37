// Stand-in for the application server's order risk service, over the sample ledger.
using System.Text.Json;
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.Contracts;
using Kingdee.K3.DI.Core;

namespace Server
{
    public class OrderRiskService : IOrderRiskService
    {
        const string DefaultType = "Default";
        static readonly Dictionary<string, decimal> BuiltIn = new() { ["Credit"] = 60, ["Overdue"] = 40 };
        static readonly Dictionary<string, Dictionary<string, decimal>> Kept = new();

        public OrderRiskcardConfig GetOrderRiskConfig(Context ctx, bool isDefault) => new() { Cards = Cards(isDefault, DefaultType) };

        public JSONObject GetOrderRiskConfig(Context ctx, bool isDefault, string configType) => new() { ["Cards"] = Cards(isDefault, configType) };

        public bool UpdateRiskConfig(Context ctx, string config, out string message) => UpdateRiskConfig(ctx, config, DefaultType, out message);

        public bool UpdateRiskConfig(Context ctx, string config, string configType, out string message)
        {
            Dictionary<string, decimal> cards;
            try
            {
                cards = JsonSerializer.Deserialize<OrderRiskcardConfig>(config)?.Cards;
            }
            catch (JsonException e)
            {
                message = "Config does not parse: " + e.Message;
                return false;
            }
            message = cards == null || cards.Count == 0 ? "Config has no cards"
                : cards.Keys.FirstOrDefault(k => !BuiltIn.ContainsKey(k)) is string key ? "Unknown card: " + key
                : cards.Values.Any(w => w < 0) ? "Card weights must not be negative" : null;
            if (message != null) return false;
            lock (Kept) Kept[configType] = cards;
            message = "Config saved";
            return true;
        }

        public JSONObject GetOrderRiskCardData(Context ctx, string cardkey, long fid, long saleOrgId, long settleOrgId, long lCustomerId, long lCurrencyId) =>
            new() { ["CardKey"] = cardkey, ["Value"] = CardValue(cardkey, settleOrgId, lCustomerId, lCurrencyId) };

        public JSONObject GetRiskScore(Context ctx, long fid, string tableName, long settleOrgId, long lCustomerId, long lCurrencyId, bool isDefault) =>
            new() { ["Score"] = Score(Cards(isDefault, DefaultType), settleOrgId, lCustomerId, lCurrencyId) };

        public decimal GetRiskScoreByConfigType(Context ctx, long fid, string tableName, long saleOrgId, long settleOrgId, long lCustomerId, long lCurrencyId, string configType) =>
            Score(Cards(false, configType), settleOrgId, lCustomerId, lCurrencyId);

        public JSONObject GetCustomerInfoFunction(Context ctx, long lCustomerId, long lCurrencyId, string cardKey, string source)
        {
            var customer = Ledger.Customers.First(c => c.Id == lCustomerId);
            return new JSONObject { ["Name"] = customer.Name, ["CreditLimit"] = customer.CreditLimit, ["Value"] = CardValue(cardKey, 0, lCustomerId, lCurrencyId) };
        }

        static Dictionary<string, decimal> Cards(bool isDefault, string configType)
        {
            lock (Kept) return new(!isDefault && Kept.TryGetValue(configType, out var cards) ? cards : BuiltIn);
        }

        static decimal Score(Dictionary<string, decimal> cards, long settleOrgId, long customerId, long currencyId) =>
            Math.Round(cards.Sum(c => c.Value * CardValue(c.Key, settleOrgId, customerId, currencyId)), 2);

        /// <summary>A card's value from 0 to 1, over the customer's orders in the currency, in settleOrgId unless it is 0.</summary>
        static decimal CardValue(string cardKey, long settleOrgId, long customerId, long currencyId)
        {
            var orders = Ledger.Orders.Where(o => o.CustomerId == customerId && o.CurrencyId == currencyId && (settleOrgId == 0 || o.OrgId == settleOrgId)).ToList();
            var open = orders.Sum(o => o.Amount - o.Paid);
            return cardKey switch
            {
                "Credit" => Math.Min(1, open / Ledger.Customers.First(c => c.Id == customerId).CreditLimit),
                "Overdue" => open == 0 ? 0 : orders.Where(o => o.DueDate < DateTime.Today).Sum(o => o.Amount - o.Paid) / open,
                _ => throw new ArgumentException("Unknown card: " + cardKey)
            };
        }
    }
}
