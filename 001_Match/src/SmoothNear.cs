using UnityEngine;

public class SmoothNear : MonoBehaviour {
	public float target;
	public float orig;
	public float delay;
	public float duration;
	public float playbackTime;

	private Camera _myCamera;
	public bool smooth = true;


	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	private void Awake() {
		this._myCamera = GetComponent<Camera>();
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

	public void Set(float fOrig, float fTarget, float fDelay, float fDuration) {

		if (null == this._myCamera) {
			return;
		}

		this.target = fTarget;
		this.delay = fDelay;
		this.duration = fDuration;
		this.playbackTime = 0;
		this.orig = fOrig;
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

		if (null == this._myCamera) {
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

		float next = Mathf.Lerp(this.orig, this.target, watari);

		this._myCamera.nearClipPlane = next;

		if ((this.playbackTime - this.delay) >= this.duration) {
			Stop();
			return;
		}
	}
}
