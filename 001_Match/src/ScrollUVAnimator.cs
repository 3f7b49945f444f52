/*
 * Alternates between a wait phase and a scroll phase, each timed by a CustomTimer, and while
 * scrolling slides the material's main texture offset across one of verticalCount equal vertical
 * segments.
 */
using UnityEngine;

public enum SCROLL_STATE
{
	wait,
	play
};

public class ScrollUVAnimator : MonoBehaviour {

	public int			mtrlIndex;		// 구름 머테리얼의 인덱스
	public int			verticalCount;	// 세로로 몇개의 segment로 나눌 것인가...
	public float		waitTime;
	public float		scrollTime;
	
	CustomTimer			timer;
	SCROLL_STATE		state;
	MeshRenderer		render;
	int					currIndex;
	

	// Use this for initialization
	void Start () {
		timer = new CustomTimer ();
		state = SCROLL_STATE.wait;
		render = gameObject.GetComponent<MeshRenderer> ();
        
		currIndex = 0;
		timer.Active = true;
	}

	void ProcessToggleState(){
		
		timer.Time += Time.deltaTime;

		switch (state) {
		case SCROLL_STATE.wait:
			if( timer.Time > waitTime ){
				
				state = SCROLL_STATE.play;
				timer.Time = 0.0f;
				
				// The segment index advances once per wait phase and wraps, so with verticalCount
				// 4 it cycles 1, 2, 3, 0.
				currIndex++;
				if( currIndex >= verticalCount ){
					currIndex = 0;
				}
			}
			break;
		case SCROLL_STATE.play:
			if( timer.Time > scrollTime ){
				
				state = SCROLL_STATE.wait;
				timer.Time = 0.0f;
			}
			break;
		}
	}


	// Update is called once per frame
	void Update () {
		ProcessToggleState ();
		if (state == SCROLL_STATE.play) {
			// With verticalCount 4 and currIndex 1, halfway through scrollTime y = Lerp(0.25, 0.5,
			// 0.5) = 0.375, so the offset's y is 0.625.
			float y = Mathf.Lerp ((float)currIndex/verticalCount, (float)(currIndex + 1)/verticalCount, timer.Time / scrollTime);
			Vector2 v2 = new Vector2(1, 1.0f - y );
			render.material.SetTextureOffset("_MainTex", v2);   
		}
	}
}
