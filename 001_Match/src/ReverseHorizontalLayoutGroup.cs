/*
 * Computes the horizontal layout input with the children reversed. With children A, B, C,
 * ReverseChildren produces B, C, A and then C, B, A, and a second call restores A, B, C.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReverseHorizontalLayoutGroup : HorizontalLayoutGroup
{
	private void ReverseChildren()
	{
		for( int i = 1; i < transform.childCount; ++i ) {
			transform.GetChild( 0 ).SetSiblingIndex( transform.childCount - i );
		}
	}
	public override void CalculateLayoutInputHorizontal()
	{
		ReverseChildren();
		base.CalculateLayoutInputHorizontal();
		ReverseChildren();
	}
}
