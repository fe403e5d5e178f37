/*
 * Maps each risk card key to its decimal weight; Cards is null until set.
 */
using System.Collections.Generic;

namespace Kingdee.K3.DI.Core
{
    /// <summary>
    /// 风控卡片配置：卡片标识到权重
    /// </summary>
    public class OrderRiskcardConfig
    {
        public Dictionary<string, decimal> Cards { get; set; }
    }
}
