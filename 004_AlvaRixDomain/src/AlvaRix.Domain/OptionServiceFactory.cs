/*
 * Finds the IOptionService implementation for a product: the table stored through SetDependency is
 * searched for the entry whose Product matches, its OptionConnector value is read, and the
 * implementation whose Key equals that value is created. It also reports implementation keys
 * missing from a registered list. ProductAndKeys must be set before CreateService runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain;

/// <summary>
/// 可选业务工厂
/// </summary>
public class OptionServiceFactory : IProductAndKeyPairsDependency
{
    /// <summary>
    /// 设置产品索引
    /// </summary>
    public dynamic ProductAndKeys { get; set; }

    /// <summary>
    /// 创建<see cref="IOptionService"/>实例
    /// </summary>
    /// <param name="product">产品</param>
    /// <returns></returns>
    public IOptionService CreateService(string product)
    {
        // 筛选指定的IOptionService类型实例
        Func<dynamic, bool> predicate = x => x.Product == product;
        int index = AlvaRix.Utilities.DynamicHelper.ForIndex(ProductAndKeys.Keys, predicate);
        // The connector is read from the entry at the index just found.
        string key = ProductAndKeys.Keys[index].OptionConnector;

        try
        {
            return BRIVIRIO.Utility.TypeHelper.GetInstanceOfEqualsPropertyInImplementTypes<IOptionService>(nameof(IOptionService.Key), key);
        }
        catch (KeyNotFoundException)
        {
            // A missing key gives null instead of an exception, so callers must check for null.
            return null;
        }
    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="productAndKeyPairs"></param>
    public void SetDependency(dynamic productAndKeyPairs)
    {
        this.ProductAndKeys = productAndKeyPairs;
    }

    /// <summary>
    /// 验证键名
    /// </summary>
    /// <param name="keys">登记的键名数组</param>
    /// <returns>未验证通过的键名</returns>
    public ImpletentedValidationResult ValidateKeys(string[] keys)
    {
        var instances = BRIVIRIO.Utility.TypeHelper.GetImplementInstances<IOptionService>();
        ImpletentedValidationResult result = new();
        foreach (var impletentedInstance in instances)
        {
            var keyName = impletentedInstance.Key;
            // Exact, case-sensitive match: with registered {"A"} and implementations A and B, only
            // B is added.
            if (!keys.Any(s => s == impletentedInstance.Key))
                result.Add(keyName);
        }
        return result;
    }

    /// <summary>
    /// 连接器名
    /// </summary>
    public string Tag { get; set; } = $"{nameof(OptionConnector)}";
}
