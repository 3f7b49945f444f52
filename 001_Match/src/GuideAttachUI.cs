/*
 * After attachIntervalTime seconds, looks up a scene object by a name path and moves ui onto it
 * plus offset, while leaving ui parented under this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuideAttachUI : UIBase
{
	[SerializeField] GameObject ui;
	[SerializeField] Vector2	offset;
	[SerializeField] string[]	path;	
	[SerializeField] float		attachIntervalTime = 0.4f;

	private void Start()
	{
		ui.transform.localPosition	= new Vector2(0, 9999);
		StartCoroutine(Attach());
	}

	public IEnumerator Attach()
    {
		yield return new WaitForSeconds(attachIntervalTime);
		Transform baseTransform		= null;
		// Example: path {"A","B"} finds the active object A, then A's direct child B. A missing
		// root or child ends the search and nothing is moved.
		for(int n = 0; n < path.Length; n++)
		{
			if(baseTransform == null)
			{
				GameObject root			= GameObject.Find(path[n]);
				if(root == null)
				{
					yield break;
				}
				baseTransform			= root.transform;
			}
			else
			{
				Transform target			= null;
				if(GetChild(baseTransform, path[n], out target))
				{
					baseTransform		= target;
				}
				else
                {
					baseTransform		= null;
					break;
				}
			}
		}

		if(baseTransform != null)
		{
			// Setting the parent, then the local offset, then reparenting keeps the world
			// position, so ui lands on the target's spot but stays under this transform.
			ui.transform.parent				= baseTransform;
			ui.transform.localPosition		= offset;
			ui.transform.parent				= this.transform;
        }
	}

	private bool GetChild(Transform root, string name, out Transform child)
    {
		child			= null;
		for(int n = 0; n < root.childCount; n++)
		{
			Transform find		= root.GetChild(n);
			if(find.name == name)
            {
				child		= find;
				return true;
            }
        }

		return false;
    }
}
