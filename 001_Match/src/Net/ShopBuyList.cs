/*
 * Summarizes a shop purchase. OnRecv_A_SHOP_BUY fills shopUID, isPackOpen and getItems, including
 * currency gains as items, and does not set the separate currency fields.
 */
namespace Net
{
    public class ShopBuyList
    {
        public int          shopUID;
        public bool         isPackOpen;
        public long         getGold;
        public long         getCash;
        public long         getMileage;
        public long         getMyClubTP;
        public long         getMyClubSP;
        public long         getMyClubTeamSP;
        public ItemUnits    getItems        = new ItemUnits();
    }
}
