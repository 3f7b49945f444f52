using UnityEngine;

/// <summary>
/// Simple SmoothLook/Look-At script.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Look-At")]
public class SmoothLookAt : MonoBehaviour {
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
		if (Match.Instance.gameMgr != null) {
			if (Match.Instance.gameMgr.gameInfo.pause) {
				return;
			}
		}

		if (this.target) {
			//cache target position
			Vector3 pos = this.target.position;
			pos += this.offset;
			if (this.smooth) {
				//ゆっくり追従
				Quaternion rotation = Quaternion.LookRotation(pos - this._myTransform.position);
				this._myTransform.rotation = Quaternion.Slerp(this._myTransform.rotation, rotation, Time.deltaTime * this.damping);
			} else {
				//即追従
				this.transform.LookAt(pos);
			}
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
