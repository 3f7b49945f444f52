/*
 * Scrolls the main texture offset of this object's material continuously along one axis, at speed
 * units per unscaled second.
 */
using UnityEngine;
 
public class UVanimator : MonoBehaviour {
	public enum UV_dir { Horizontal, Vertical };

	Material mtrl;
	public Vector2 offset;
	
	public float speed;
	public UV_dir dir = UV_dir.Horizontal;
		
	// Use this for initialization
	void Start () {
		var renderer = gameObject.GetComponent<MeshRenderer>();
		if( null != renderer ){
			mtrl = renderer.material;	
			offset = mtrl.GetTextureOffset ("_MainTex");
		}
	}
		
	// Update is called once per frame
	void LateUpdate () {
		if( 0.0f < Time.timeScale ){
			switch(dir){
			case UV_dir.Horizontal:
				 // Dividing by timeScale turns scaled deltaTime back into real seconds; the
				 // timeScale check avoids dividing by zero while paused.
				 offset.x +=(Time.deltaTime / Time.timeScale * speed);
				break;
			case UV_dir.Vertical:
				 offset.y +=(Time.deltaTime / Time.timeScale * speed);
				break;
			}
			mtrl.SetTextureOffset ("_MainTex", offset); 
		}
		switch(dir){
		case UV_dir.Horizontal:
			// The wrap happens after the offset has been applied, so the reset value shows on the
			// next frame.
			if( offset.x > 1.0f ){
				offset.x = 0.0f;
			}
			break;
		case UV_dir.Vertical:
			if( offset.y > 1.0f ){
				offset.y = 0.0f;
			}
			break;
		}
	}
}
