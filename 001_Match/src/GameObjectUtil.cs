/*
 * Static helpers for walking, searching and re-parenting Unity transform hierarchies. Searches
 * recurse depth-first through each Transform's children and check a node before its descendants,
 * except FindChildInComponents, which collects descendants before their parent. The attach helpers
 * re-parent one object under another and, depending on the variant, reset local position and scale
 * or copy the parent's layer down the subtree. AddChild<T> reuses FindChildInComponent, so a
 * prefab is instantiated only when no matching component exists under the root yet.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameObjectUtil
{
    /// <summary>
    /// Callback invoked once for each visited child; the root passed to IterateChildren is never
    /// passed to it.
    /// </summary>
    public delegate void ChildHandler(GameObject child);

    public static void IterateChildren(GameObject gameObject, ChildHandler childHandler, bool recursive)
    {
        DoIterate(gameObject, childHandler, recursive);
    }

    /// <summary>
    /// Pre-order walk: the handler sees a child before that child's own children, and childCount is
    /// read again on every loop pass.
    /// </summary>
    static void DoIterate(GameObject gameObject, ChildHandler childHandler, bool recursive)
    {
        int i = 0;
        Transform child = null;
        for (i = 0; i < gameObject.transform.childCount; i++)
        {
            child = gameObject.transform.GetChild(i);

            childHandler(child.gameObject);

            if (recursive)
            {
                DoIterate(child.gameObject, childHandler, true);
            }
        }
    }

    public static GameObject FindChildByName(GameObject go, string findname)
    {
        Transform returnTransform = FindChildByName(go.transform, findname);
        if (returnTransform != null)
            return returnTransform.gameObject;
        return null;
    }

    /// <summary>
    /// Returns the first name match in pre-order, including the root itself, or null when nothing
    /// matches.
    /// </summary>
    public static Transform FindChildByName(Transform rootObj, string findname)
    {
        if (rootObj.name == findname)
            return rootObj.transform;

        Transform returnChild = null;
        foreach (Transform child in rootObj)
        {
            returnChild = FindChildByName(child, findname);
            if (returnChild != null)
                return returnChild;
        }
        return null;
    }

    /// <summary>
    /// A node with the right name but no T yields null, which lets the caller's loop go on to later
    /// siblings; that node's own descendants are not searched.
    /// </summary>
    public static T FindChildComponentByName<T>(Transform rootObj, string findname)
        where T : Component
    {
        if (rootObj.name == findname)
            return rootObj.GetComponent<T>();

        foreach (Transform child in rootObj)
        {
            T comp = FindChildComponentByName<T>(child, findname);
            if (comp != null)
                return comp;
        }
        return null;
    }

    public static T FindChildInComponent<T>(Transform root)
        where T : Component
    {
        // 가장 상위에 해당하는 component만 리턴함
        T comp = root.GetComponent<T>();
        if (comp != null)
            return comp;

        // The search is depth-first, so a T deep inside the first child's subtree is returned
        // before one sitting directly on the second child.
        foreach (Transform child in root)
        {
            comp = FindChildInComponent<T>(child);
            if (comp != null)
                return comp;
        }
        return null;
    }

    /// <summary>
    /// Leaves out root itself and appends without clearing the list; the recursion runs before the
    /// GetComponent check, so descendants land in the list ahead of their parent.
    /// </summary>
    public static void FindChildInComponents<T>(Transform root, List<T> list)
        where T : Component
    {
        foreach (Transform child in root)
        {
            FindChildInComponents<T>(child, list);
            T comp = child.GetComponent<T>();
            if (comp != null)
                list.Add(comp);
        }
    }

    public static GameObject AddChild(Transform rootObj, GameObject prefab)
    {
        GameObject go = MonoBehaviour.Instantiate(prefab) as GameObject;
        // SetParent with one argument keeps the new instance's world position, rotation and scale.
        go.transform.SetParent(rootObj.transform);
        return go;
    }

    public static T AddChild<T>(Transform rootObj, GameObject prefab)
        where T : Component
    {
        // Any existing T under rootObj, including the root, is returned and nothing is
        // instantiated; otherwise the result is null when the new instance holds no T.
        T comp = FindChildInComponent<T>(rootObj);
        if (comp != null)
            return comp;

        GameObject go = AddChild(rootObj, prefab);
        return FindChildInComponent<T>(go.transform);
    }

    public static void SetLayer(GameObject go, int layer, bool child)
    {
        if (go == null)
            return;
        go.layer = layer;
        if (child)
        {
            foreach (Transform tr in go.transform)
                SetLayer(tr.gameObject, layer, child);
        }
    }

    public static bool IsParentObject(GameObject goParent, GameObject goChild)
    {
        var currParent = goChild.transform;
        Transform ourParent = goParent.transform;

        // The walk starts at goChild itself, so passing the same object as both arguments returns
        // true.
        while (currParent != null)
        {
            if (ourParent == currParent)
                return true;

            currParent = currParent.parent;
        }

        return false;
    }

    // UGUI 전용 함수
    public static bool AttachObject_UGUI(GameObject goParent, GameObject goChild)
    {
        if (null == goParent || null == goChild) return false;

        RectTransform rtChild = goChild.GetComponent<RectTransform>();
        if (rtChild == null) return false;

        // Passing false keeps the child's local anchors, position and scale rather than its world
        // placement.
        rtChild.SetParent(goParent.transform, false);

        return true;
    }

    public static bool AttachObject(GameObject goParent, GameObject goChild)
    {
        if (null == goParent || null == goChild) return false;

        goChild.transform.SetParent(goParent.transform);
        // Reset after re-parenting so the child sits at the parent's origin at unit scale; local
        // rotation is left as it was.
        goChild.transform.localPosition = Vector3.zero;
        goChild.transform.localScale = Vector3.one;

        return true;
    }

    public static bool AttachUIObject(GameObject goParent, GameObject goChild, bool childLayer = true)
    {
        if (null == goParent || null == goChild) return false;

        goChild.transform.SetParent(goParent.transform);
        goChild.transform.localPosition = Vector2.zero;
        goChild.transform.localScale = Vector3.one;

        // The layer is rewritten only when it differs; childLayer decides whether the whole
        // subtree follows.
        if (goParent.layer != goChild.layer)
        {
            SetLayer(goChild, goParent.layer, childLayer);
        }

        return true;
    }

    /// <summary>
    /// Multiplies localScale up the RectTransform chain, so a parent at (2,2,1) over a child at
    /// (0.5,0.5,1) gives (1,1,1); recursion stops below UIManager.uiMainMgr's transform, whose
    /// scale is excluded, or at a parent without a RectTransform.
    /// </summary>
    public static Vector3 GetParentsScale(this RectTransform rectTransform)
    {
        Vector3 parentScale = Vector3.one;

        if (rectTransform.parent != null && rectTransform.parent != UIManager.uiMainMgr.transform)
        {
            var parentRectTransform = rectTransform.parent.GetComponent<RectTransform>();
            if (parentRectTransform != null)
            {
                parentScale = parentRectTransform.GetParentsScale();
            }
        }
        parentScale = Vector3.Scale(parentScale, rectTransform.localScale);
        return parentScale;
    }

}
