/*
 * Collects the cards built during a card pack opening, in the order OnRecv_E_CARDPACK_OPEN
 * received them.
 */
using System.Collections.Generic;

namespace Net
{
    // 카드팩 오픈
    public class CardPackOpen
    {
        public List<PlayerBase>    cardList        = new List<PlayerBase>();
    }
}
