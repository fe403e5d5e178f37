/*
 * Calls the three service helpers once as user 100 and prints each JSON result: organisations, a
 * salesman ranking, a risk score and RFM rows.
 */
using System;
using Kingdee.BOS;
using Kingdee.BOS.JSON;
using Kingdee.K3.DI.ServiceHelper;

var ctx = new Context { UserId = 100 };
Console.WriteLine("Organisations: " + SaleRankingBoardServiceHelper.GetSaleOrgList(ctx));
var param = new JSONObject { ["OrgId"] = 1L, ["Dimension"] = "Salesman", ["BeginDate"] = "2024-01-01", ["EndDate"] = "2024-03-31" };
Console.WriteLine("Salesman ranking: " + SaleRankingBoardServiceHelper.GetMainDimensionRankingData(ctx, param));
// Positional arguments: fid 0, empty table name, settlement organisation 1, customer 10, currency
// 1, isDefault true.
Console.WriteLine("Risk score: " + OrderRiskServiceHelper.GetRiskScore(ctx, 0, "", 1, 10, 1, true));
Console.WriteLine("RFM result: " + RFMServiceHelper.GetRFMResult(ctx, new JSONObject { ["OrgId"] = 1L, ["Date"] = "2024-03-31" }));
