/*
 * Holds the outcome of using an item and of deleting one. OnRecv_A_INVENTORY_ITEM_USE sets the
 * used TID and count, the open flag and the three currency gains, and leaves getItems empty.
 * ItemDelData records a TID with its count and remaining count.
 */
namespace Net
{
    public class ItemUseData
    {
        public int          useItemTID;
        public int          useItemCount;
        public long         getGold;
        public long         getCash;
        public long         getMileage;

        public bool         isOpen;
        public ItemUnits    getItems    = new ItemUnits();
    }

    public class ItemDelData
    {
        public int          itemTID;
        public int          itemCount;
        public int          itemRemainCount;
    }
}
