/*
 * Restyles a dropdown item when its toggle changes: the line image shows only while on, and both
 * line and text use the static colour when on and the brighter one when off.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropdownItemBG : MonoBehaviour
{
  [SerializeField] private ColorSetter colorSetter = null;
  [SerializeField] private ColorSetter textColor = null;
  [SerializeField] private Image image_Line = null;

  public void OnValueChanged(bool isOn)
  {
    if (null != image_Line)
    {
      UIUtil.SetActive(image_Line, isOn);
      ColorSetterUtil.SetColorSetter_Graphics(image_Line, isOn == true ? ColorSetter.State.PARAMETER_BACK_STATIC : ColorSetter.State.PARAMETER_BACK_BRIGHTER);
    }

    if (null != textColor)
    {
      textColor.SetColor(isOn == true ? ColorSetter.State.PARAMETER_BACK_STATIC : ColorSetter.State.PARAMETER_BACK_BRIGHTER);
    }
  }
}
