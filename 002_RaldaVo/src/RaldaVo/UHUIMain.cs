using UnityEngine;

namespace RaldaVo
{
    public abstract class UHUIMain : MonoBehaviour
    {
        void Awake()
        {
            OnAwake();
        }

        public virtual void OnAwake()
        {

        }

        public virtual void SetScreen(string setScreenName, string parentName, SETSCREEN_TYPE type)
        {
        }
    }
}
