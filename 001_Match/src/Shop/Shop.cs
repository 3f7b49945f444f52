/*
 * Shop data types: a GoodsData entry describes one listing, with its title, money type, display
 * order and background. It holds BuyOption entries, each giving an item, count, original and
 * discounted price, and a bonus item.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Shop
{
    public class BuyOption {
        public int itemTID;
        public int itemCount;
        public int priceOriginal;
        public int priceDiscount;
        public ItemUnitEx bonusItem;
    }
}
public class GoodsData
{
    public int shopUID;
    public int itemTID;
    public ShopElementType elementType;
    public int subCategory;
    public MoneyType moneyType;
    public string goodsTitle;
    public string goodsDescript;
    public List<Shop.BuyOption> buyOptions ;
    public int orderNo;
    public List<int> eventTags;
    public int backColorTID;
    public string backBGName;

    /// <summary>
    /// The lists are created here so callers can add options and tags without null checks.
    /// </summary>
    public GoodsData() {
        buyOptions = new List<Shop.BuyOption>();
        eventTags = new List<int>();
    }
}
