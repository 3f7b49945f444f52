using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RaldaVo
{
    public class UHUICanvas : MonoBehaviour
    {
        int depth = 0;
        bool isSpawn = true;
        public bool isChild = false;
        public string screenName = "";
        public string parentName = "";

        public void Init(int d, bool isChild = false)
        {
            this.isChild = isChild;
            depth = d;
            screenName = !isChild ? this.name : this.transform.parent.name;
            parentName = UHUtil.GetParentName(d, !isChild ? transform : transform.parent);
        }

        void OnEnable()
        {
            float delay = 0.0f;
            if(isSpawn)
            {
                isSpawn = false;
                delay = 1.0f;
            }
            StartCoroutine(SetScreen(delay, SETSCREEN_TYPE.SHOW));
        }

        IEnumerator SetScreen(float delay, SETSCREEN_TYPE type)
        {
            yield return new WaitForSeconds(delay);
            if (UHDataManager.Get.configSO.ui_type == UIType.UGUI)
            {
                if (UHMainManager.Get != null && UHMainManager.Get.UIMain_Ugui != null)
                {
                    UHMainManager.Get.UIMain_Ugui.SetScreen(screenName, parentName, type);
                }
            }
            else
            {
                if (UHMainManager.Get != null && UHMainManager.Get.UIMain_Ngui != null)
                {
                    UHMainManager.Get.UIMain_Ngui.SetScreen(screenName, parentName, type);
                }
            }
        }

        void OnDisable()
        {
            if (UHDataManager.Get.configSO.ui_type == UIType.UGUI)
            {
                if (UHMainManager.Get != null && UHMainManager.Get.UIMain_Ugui != null)
                {
                    UHMainManager.Get.UIMain_Ugui.SetScreen(screenName, parentName, SETSCREEN_TYPE.HIDE);
                }
            }
            else
            {
                if (UHMainManager.Get != null && UHMainManager.Get.UIMain_Ngui != null)
                {
                    UHMainManager.Get.UIMain_Ngui.SetScreen(screenName, parentName, SETSCREEN_TYPE.HIDE);
                }
            }
        }
    }
}
