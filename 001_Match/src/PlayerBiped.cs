/*
 * Indexes a model's bone hierarchy by object name so that scale presets from PlayerScaleTBL can be
 * applied to named bones and later undone. LoadBiped fills the name map with a depth-first walk
 * below the root, SetDefaultScale snapshots each bone's local transform, and ResetScale restores
 * that snapshot. LoadBiped has to run before any bone lookup, and SetDefaultScale before
 * ResetScale.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player의 Biped에 대한 Interface
/// </summary>
public class PlayerBiped
{
    /// <summary>
    /// Maps bone name to object; when names repeat, the first one found in the walk is kept.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, GameObject> hashBone;

    /// <summary>
    /// Snapshot of local position, euler rotation and scale per bone name, filled by
    /// SetDefaultScale.
    /// </summary>
    public Dictionary<string, PlayerScaleDataItem> hashOrgScale;

    #region Constructor/Destructor

    public PlayerBiped()
    {
    }

    #endregion

    public void LoadBiped(GameObject model, bool isRoot = true)
    {
        if (null == model)
            return;

        // With isRoot the bones start at the child named Root_Dummy; otherwise the model itself is
        // treated as the root.
        GameObject rootGo = isRoot ? model.transform.Find("Root_Dummy").gameObject : model;

        if (null == rootGo)
            return;

        if (null == hashBone)
            hashBone = new System.Collections.Generic.Dictionary<string, GameObject>();

        if (null == hashOrgScale)
            hashOrgScale = new Dictionary<string, PlayerScaleDataItem>();

        // Clearing drops the bones of a previously loaded model, and the root goes in first so no
        // descendant can take that key.
        hashBone.Clear();
        hashBone.Add("Root_Dummy", rootGo);

        // 다차원 배열의 Bone에 대해서 List화한다.
        IterateChildren(rootGo, new ChildHandler(this.CHCallBack), true);
    }

    public GameObject FindBone(string name)
    {
        GameObject go = null;
        // Returns null when no bone has this name.
        hashBone.TryGetValue(name, out go);
        return go;
    }

    /// <summary>
    /// 지정된 GameObject의 Child에 대해서 IterateChildren을 수행.
    /// </summary>
    /// <param name="gameObject">최초의 Child를 얻는 대상</param>
    /// <param name="childHandler">Child에 대해서 처리하는 Callback</param>
    /// <param name="recursive">Recursive 여부</param>
    private void IterateChildren(GameObject gameObject, ChildHandler childHandler, bool recursive)
    {
        DoIterate(gameObject, childHandler, recursive);
    }

    /// <summary>
    /// 실제 Iterate 호출 수행.
    /// </summary>
    /// <param name="gameObject">최초의 Child를 얻는 대상</param>
    /// <param name="childHandler">Child에 대해서 처리하는 Callback</param>
    /// <param name="recursive">Recursive 여부</param>
    private void DoIterate(GameObject gameObject, ChildHandler childHandler, bool recursive)
    {
        int nIndex = 0;
        Transform childTransform = null;

        for (nIndex = 0; nIndex < gameObject.transform.childCount; nIndex++)
        {
            childTransform = gameObject.transform.GetChild(nIndex);

            // child에 대한 callback을 수행한다.
            childHandler(childTransform.gameObject);

            // Recursion follows the callback on each child, giving a pre-order walk.
            if (recursive)
                DoIterate(childTransform.gameObject, childHandler, recursive);
        }
    }

    public delegate void ChildHandler(GameObject child);

    private void CHCallBack(GameObject child)
    {
        // Keeps the first object seen for each name and ignores later duplicates.
        if (!hashBone.ContainsKey(child.name))
            hashBone.Add(child.name, child);
    }

    public void ApplyPlayerScale(int playerTID, int scaleTID)
    {
        PlayerScaleData scaleData;

        // The player-specific entry wins when the table has one; otherwise the shared scale TID is
        // applied.
        if (PlayerScaleTBL.GetData(playerTID, out scaleData))
            ApplyPlayerScale(playerTID);
        else
            ApplyPlayerScale(scaleTID);
    }

    public void ApplyPlayerScale(int TID)
    {
        PlayerScaleData scaleData;
        if (PlayerScaleTBL.GetData(TID, out scaleData))
        {
            for (int i = 0; i < scaleData.dataCount; i++)
            {
                // Entries naming a bone absent from this model are skipped.
                GameObject bone = FindBone(scaleData.boneData[i].name);
                if (null != bone)
                {
                    bone.transform.localPosition = scaleData.boneData[i].position;
                    // The table stores rotation as euler angles.
                    bone.transform.localRotation = Quaternion.Euler(scaleData.boneData[i].rotation);
                    bone.transform.localScale = scaleData.boneData[i].scale;
                }
            }
        }
    }

    public void SetDefaultScale()
    {
        foreach (KeyValuePair<string, GameObject> items in hashBone)
        {
            PlayerScaleDataItem item = new PlayerScaleDataItem();
            item.name = items.Key;
            item.position = items.Value.transform.localPosition;
            item.rotation = items.Value.transform.localRotation.eulerAngles;
            item.scale = items.Value.transform.localScale;
            // Dictionary.Add throws on an existing key, and neither this method nor LoadBiped
            // clears hashOrgScale, so this can only run once per instance.
            hashOrgScale.Add(item.name, item);
        }
    }

    public void ResetScale()
    {
        foreach (KeyValuePair<string, PlayerScaleDataItem> items in hashOrgScale)
        {
            // Only bones present in the current map are restored.
            GameObject bone = FindBone(items.Value.name);

            if (null != bone)
            {
                bone.transform.localPosition = items.Value.position;
                bone.transform.localRotation = Quaternion.Euler(items.Value.rotation);
                bone.transform.localScale = items.Value.scale;
            }
        }
    }
}
