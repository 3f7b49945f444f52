using System.Collections.Generic;
using UnityEngine;

namespace RaldaVo
{
	public class UHUIScannerUGUI : UHUIScanner
	{
        List<Transform> List_UI_Depth = new List<Transform>();

        public void SetScan(GameObject parent)
        {
            List_UI_Depth = UHUtil.GetChildTransforms(parent.transform);
            AddUICanvas(List_UI_Depth, 1);
        }

        public void AddUICanvas(List<Transform> list, int depth)
        {
            for (int i = 0; i < list.Count; i++)
            {
                bool isNotPass = true;
                Transform tr = list[i];
                if (tr.GetComponent<Camera>() != null)
                    isNotPass = false;
                if (tr.GetComponent<UHUIMain>() != null)
                    isNotPass = false;
                if (isNotPass && tr.GetComponent<UHUICanvas>() == null)
                {
                    UHUICanvas canvas = tr.gameObject.AddComponent<UHUICanvas>();
                    bool isChild = false;
                    if (tr.GetComponent<UnityEngine.UI.Selectable>() != null || tr.GetComponent<UnityEngine.UI.MaskableGraphic>() != null)
                    {
                        isChild = true;
                    }
                    canvas.Init(depth, isChild);
                }
            }
        }
    }
}
