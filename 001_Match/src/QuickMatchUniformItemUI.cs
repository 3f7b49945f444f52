/*
 * One selectable uniform entry in the quick match uniform list. Apply binds it to a team and item,
 * puts its toggle in the shared group and sets the equipped state. OnToggle recolours the entry
 * and, when it is selected, reports the team and item through onActionSelctUniform.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickMatchUniformItemUI : UIBase
{
    public int itemTID { get; private set; }
    public int   teamTID { get; private set; }
    
    [SerializeField] ColorSetter colorSetter;

    [SerializeField] Image         image_uniform;
    [SerializeField] Toggle        toggle_item;
    [SerializeField] GameObject    obj_equip;
    public  System.Action<int, int> onActionSelctUniform;


    public void Apply(int _teamTID, int _itemTID, ToggleGroup toggleGroup, bool isEquip)
    {
        itemTID = _itemTID;
        teamTID = _teamTID;

        if (null != toggle_item)
        {
            toggle_item.group = toggleGroup;
            // Setting isOn to the value it already has raises no change event. The direct OnToggle
            // call keeps the colour right either way. For the equipped item it also reports the
            // selection, so the callback must be set before Apply.
            toggle_item.isOn = isEquip;            
            OnToggle(toggle_item.isOn);
        }

        ItemData item = ItemTBL.GetData(itemTID);
        if (item != null)
        {
            UIUtil.SetImage(image_uniform, "ItemIcon", string.Empty, item.itemIcon, true);
        }
        
        UIUtil.SetActive(obj_equip, isEquip);
    }

    public void OnToggle(bool isOn)
    {
        // Only selection is reported upward. Turning a toggle off just restores the normal colour.
        colorSetter.SetColor(isOn ? ColorSetter.State.SELECT : ColorSetter.State.Normal);

        if (isOn)
        {
            if (onActionSelctUniform != null)
            {
                onActionSelctUniform(teamTID, itemTID);
            }
        }
    }
}
