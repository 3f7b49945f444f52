/*
 * Plays a sprite-sheet animation by stepping the main texture offset through tile_x by tile_y
 * cells at fps frames per second, counted from level load.
 */
using UnityEngine;

public class TileUVAnimator : MonoBehaviour {

	public int			tile_x;
	public int			tile_y;
	public float		fps;

	Vector2				texScale_src;
	Vector2				texScale_dst;
	
	MeshRenderer		render;
	int					currIndex;


	// Use this for initialization
	void Start () {
		render = gameObject.GetComponent<MeshRenderer> ();

		// -1 matches no frame, so the first visible Update writes an offset.
		currIndex = -1;
		texScale_src = new Vector2 (1.0f / tile_x, 1.0f / tile_y);
		texScale_dst = render.material.GetTextureScale ("_MainTex");
				
		if( tile_x == 1 ){
			texScale_dst.x = texScale_src.x;
		}
	}

	void Update () {
		if (render.isVisible == false) return;

		if (tile_x == 1) {
			UpdateTileLine();
		} else {
			UpdateTile();
		}
	}

	void UpdateTileLine(){
		int frame = (int)(Time.timeSinceLevelLoad * fps) % (tile_x * tile_y);
		if (frame != currIndex) {
			// With tile_y 4, frame 0 gives y 0.25 and an offset y of 0.75, which is the top cell
			// of the strip.
			float y = (float)(frame + 1)/tile_y;

			Vector2 offset = new Vector2(1, 1.0f - y);
			currIndex = frame;
			render.material.SetTextureOffset ("_MainTex", offset); 
		}
	}

	void UpdateTile(){
		int frame = (int)(Time.timeSinceLevelLoad * fps) % (tile_x * tile_y);
		if (frame != currIndex) {
			int x = frame % tile_x;
			int y = frame / tile_x;

			// Steps use the material's own texture scale rather than texScale_src, and rows count
			// down from the top.
			Vector2 offset = new Vector2(x * texScale_dst.x, 1.0f - (y + 1) * texScale_dst.y);
			currIndex = frame;
			render.material.SetTextureOffset ("_MainTex", offset); 
		}		
	}
}
