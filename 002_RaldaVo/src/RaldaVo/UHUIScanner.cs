/*
 * UI scanner contract: SetScan takes a parent GameObject, and AddUICanvas takes a Transform list
 * and a depth.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RaldaVo
{
    public interface UHUIScanner
    {
        void SetScan(GameObject parent);
        void AddUICanvas(List<Transform> list, int depth);
    }

}
