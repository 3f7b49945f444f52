using UnityEngine;

public class SmoothZoomIn : MonoBehaviour {
	//main
	public int camNo;
	public Transform target;

	//RL遠近対策
	public Vector3 offset = new Vector3(0, 0, 0);

	//private varibable
	private Transform _myTransform;

	//public
	public bool smooth = true;
	public float damping = 3;


	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	private void Awake() {
		this._myTransform = transform;
	}

	/// <summary>
	/// Start is called just before any of the Update methods is called the first time.
	/// </summary>
	private void Start() {

	}

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	private void Update() {

	}

	/// <summary>
	/// LateUpdate is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	private void LateUpdate() {
		if (this.target) {
			Vector3 t = this.target.position;
			Vector3 c = this._myTransform.position;
			t.y = c.y = 0;

			GetComponent<Camera>().fieldOfView = Mathf.Lerp(50, 10, Vector3.Distance(c, t) / 50);
		}
	}

	public void SetTarget(GameObject targetObj) {
		if (targetObj == null) {
			this.target = null;
			return;
		}
		this.target = targetObj.transform;
	}

	public void SetOffset(Vector3 offsetPos) {
		this.offset = offsetPos;
	}

	public void SetDamping(float damping) {
		this.damping = damping;
	}
}
