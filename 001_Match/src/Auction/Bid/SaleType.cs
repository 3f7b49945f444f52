using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientCommon;
using UDT;

namespace Auction.Bid
{
    // 판매 타입
    public enum SaleType
    {
        None = 0,						// 없음
        Auction,						// 경매
        Instant,						// 즉시구매
    }
}
