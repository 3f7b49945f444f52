using UnityEngine;

public class SmoothPositionLook : MonoBehaviour {

	public Vector3 target;
	public Vector3 orig;
	public float delay;
	public float duration;
	public float playbackTime;

	private Transform _myTransform;
	public bool smooth = true;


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

	public void Set(Vector3 vOrig, Vector3 vTarget, float fDelay, float fDuration) {

		if (null == this._myTransform) {
			return;
		}

		this.delay = fDelay;
		this.duration = fDuration;
		this.playbackTime = 0;
		this.orig = vOrig;
		this.target = vTarget;
	}

	public void Stop() {
		this.playbackTime = 0;
		this.delay = 0;
		this.duration = 0;
	}


	/// <summary>
	/// FixedUpdate is called every fixed framerate frame, if the MonoBehaviour is enabled.
	/// </summary>
	private void FixedUpdate() {

		if (Match.Instance.gameMgr != null) {
			if (Match.Instance.gameMgr.gameInfo.pause) {
				return;
			}
		}

		
		if (null == this._myTransform) {
			return;
		}

		if (0 >= this.duration) {
			return;
		}

		this.playbackTime += Time.fixedDeltaTime;
		if (this.delay > this.playbackTime) {
			return;
		}

		//徐々に加速S字カーブ
		float watari = ((this.playbackTime - this.delay) / this.duration);
		watari *= Mathf.PI;
		watari -= Mathf.PI / 2;
		watari = Mathf.Atan(watari);
		watari /= 2;
		watari += 0.5f;

		Vector3 next = Vector3.Lerp(this.orig, this.target, watari);

		this._myTransform.transform.LookAt(next);

		if ((this.playbackTime - this.delay) >= this.duration) {
			Stop();
			return;
		}
	}
}
