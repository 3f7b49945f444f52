/// <summary>
/// Tracks one equipment slot: Set resolves an equipment ID through EquipListTBL into its data, and
/// a non-positive ID or missing data empties the slot through Reset, which isEquip then reports.
/// </summary>
public class EquipUnit
{
    public EquipUnit()
    {
        Reset();
    }

    public int uniqueID { get; private set; }
    public int equipID { get; private set; }
    public PlayerEquipData equipData { get; private set; }

    public bool isEquip
    {
        get { return (equipData == null ? false : true); }
    }

    public void OnDestroy()
    {
        Reset();
    }

    public EquipUnit Clone()
    {
        EquipUnit clone = new EquipUnit();
        clone.uniqueID = uniqueID;
        clone.equipID = equipID;
        // The copy shares the same PlayerEquipData reference.
        clone.equipData = equipData;
        return clone;
    }

    public void Set(int equipID)
    {
        if (0 < equipID)
        {
            // A lookup that returns null falls into the Reset branch of the overload below.
            PlayerEquipData equipData = EquipListTBL.GetData(equipID);
            Set(equipData);
        }
        else
            Reset();
    }

    public void Set(PlayerEquipData equipData)
    {
        if (equipData != null)
        {
            this.equipID = equipData.TID;
            this.equipData = equipData;
        }
        else
        {
            Reset();
        }
    }

    public void Reset()
    {
        this.uniqueID = 0;
        this.equipID = 0;
        this.equipData = null;
    }
}
