/*
 * Keeps shop goods in a dictionary of lists keyed by integer category, and forwards purchase
 * requests to the protocol singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopManager : Singleton<ShopManager>
{
    public Dictionary<int, List<GoodsData>> goodsList { get; private set; }
    public ShopManager() {
        goodsList = new Dictionary<int, List<GoodsData>>();
    } 

    /// <summary>
    /// The list for a category is created when its first goods item is added.
    /// </summary>
    public void AddGoods(int category, GoodsData goods){
        List<GoodsData> goodsList = null;
        if (this.goodsList.TryGetValue(category, out goodsList)){
            goodsList.Add(goods);
        }
        else{
            goodsList = new List<GoodsData>();
            goodsList.Add(goods);
            this.goodsList.Add(category, goodsList);
        }
    }

    public void ClearGoods()
    {
        goodsList.Clear();
    }

    /// <summary>
    /// Empties the category's list but keeps its key, so GetGoodsList then returns an empty list
    /// rather than null.
    /// </summary>
    public void ClearGoods(int mainCategory)
    {
        List<GoodsData> goodsList = null;
        if (this.goodsList.TryGetValue(mainCategory, out goodsList)){
            goodsList.Clear();
        }
    }

    public List<GoodsData> GetGoodsList(int mainCategory)
    {
        List<GoodsData> goodsList = null;
        if (this.goodsList.TryGetValue(mainCategory, out goodsList)){
            return goodsList;
        }
        // An unknown category gives null.
        return null;
    }

    /// <summary>
    /// Only sends the shop UID and option index through the protocol; it changes no local goods
    /// data.
    /// </summary>
    public void OnBuyProcess(int shopUID, int index)
    {
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_SHOP_BUY(shopUID, index);
    }
}
