using UnityEngine;
using UnityEngine.UI;
using RaldaVo.Commands;

namespace RaldaVo
{
    public class UHClickEvent : MonoBehaviour
    {
        private string objectId = "";
        public Button button;
        public Toggle toggle;

        void Awake()
        {
            button = gameObject.GetComponent<Button>();
            if (button != null)
            {
				button.onClick.AddListener(() => { OnClickUH(); });
                objectId = UHUtil.GetButtonObjectId(button);
            }
            else
            {
                toggle = gameObject.GetComponent<Toggle>();
                if(toggle != null)
                {
                    toggle.onValueChanged.AddListener((bool a) => { OnValueChangedUH(); });
                    objectId = UHUtil.GetToggleObjectId(toggle);
                }
            }
        }

        void OnClickUH()
        {
            Debug.Log("Button OnClick: " + GetTime());
            UHDataManager.Get.CheckMergeClickEvent(objectId);
        }

        void OnValueChangedUH()
        {
            Debug.Log("Toggle OnValueChanged: " + GetTime());
            UHDataManager.Get.CheckMergeClickEvent(objectId);
        }

        string GetTime()
        {
            System.TimeSpan t = System.TimeSpan.FromTicks(System.DateTime.Now.Ticks);
            string answer = string.Format("{0:D2}h:{1:D2}m:{2:D2}s:{3:D3}ms", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
            return answer;
        }
    }
}
