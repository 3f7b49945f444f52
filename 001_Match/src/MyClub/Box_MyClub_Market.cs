using DG.Tweening;
using Base;
using UDT;
using ClientCommon;
using UnityEngine;
using LitJson;

namespace MyClub
{
    // 마켓 판매 상태
    public enum SellState
    {
        None = -1,
        Ing,			    // 판매 중
        Wating,				// 입찰 완료 / 대기
        Fail,				// 실패
        Success				// 성공
    }

    // 마켓 판매 방식
    public enum SellType
    {				
        None = -1,
        Bid,				// 경매
        BuyOut,				// 즉시 구매
        Max					
    }
}
