/*
 * Turns the left mouse button into calls on the TapBehaviour under the pointer, found by a physics
 * ray from the camera. Press sends TapDown and remembers both the hit object and its behaviour.
 * Holding sends TapPress every frame. Release sends OnTappedExit to the pressed behaviour, then
 * Tapped or TapUp to whatever is under the pointer.
 */
using UnityEngine;

public class TouchHandler : SingletonMonoBehaviour<TouchHandler> {
	public Camera TargetCamera;
	public float distance = 3000; // Rayの終点 (始点はカメラ位置)

	private Transform mTouchStart;
	private TapBehaviour mTouched;
//--------------------
// Public Method
//--------------------

	public Transform GetTouchStartObject() {
		// Set on press to whatever the ray hit, even an object without a TapBehaviour, and cleared
		// on release, so it is null between touches.
		return mTouchStart;
	}

//--------------------
// Protected Method
//--------------------
	protected override void Initialize () {
		// Kept across scene loads, so one handler serves every scene.
		DontDestroyOnLoad(gameObject);
		mTouchStart = null;
		mTouched = null;
	}

//--------------------
// Private Method
//--------------------
	/**
	 * @method
	 * updateのマウス入力による直接cameraからぶつけているレイによる
	 * 衝突判定で処理されていて、
	 * もしレイが何かにヒットしていたら、TapBehaviorコンポーネントを受け取れるか
	 * という判定にもれば、なんらかのコンポーネントの
	 * TapDown、Tapped、TapUpが実行される。
	 * 
	 * すごく簡単な感じはタップの判定だと思う。
	 */
	void Update () {
		// マウスが左押されたら
		if (Input.GetMouseButtonDown(0)) {
			if(!TargetCamera) {
				TargetCamera = Camera.main;
			}
			Ray ray			= TargetCamera.ScreenPointToRay(Input.mousePosition); // レイを作成
			RaycastHit hit	= new RaycastHit();
			// Cleared before the ray so that a press on empty space leaves no stale object from an
			// earlier touch.
			mTouchStart		= null;
			mTouched		= null;

			// もしRayがヒットしたら
			if (Physics.Raycast(ray, out hit, distance)) {
				// オブジェクト
				GameObject obj = hit.collider.gameObject;
				TapBehaviour tap = (TapBehaviour)obj.GetComponent(typeof(TapBehaviour));
				if(tap != null) {
					tap.TapDown(ref hit);
					mTouched = tap;
				}
				mTouchStart = hit.transform;
			}
		}
		else if(Input.GetMouseButtonUp(0)) {
			if(mTouched) {
				mTouched.OnTappedExit();
				mTouched = null;
			}
			// タップキャンセルなどの状態になっていなかったら
			// 指を離した所のオブジェクトが押した場所と一緒だったら
			// TAPの処理
			Ray ray			= TargetCamera.ScreenPointToRay(Input.mousePosition); // レイを作成
			RaycastHit hit	= new RaycastHit();

			if (Physics.Raycast(ray , out hit, distance)){
				// オブジェクト
				GameObject obj = hit.collider.gameObject;
				TapBehaviour tap = (TapBehaviour)obj.GetComponent(typeof(TapBehaviour));
				if(tap != null) {
					// A release on the same object that was pressed counts as a tap; a release
					// over a different object sends TapUp to that object instead.
					if(mTouchStart == hit.transform) {
						tap.Tapped(ref hit);
					} else {
						tap.TapUp(ref hit);
					}
				}
			}
			mTouchStart = null;
		}
		else if(Input.GetMouseButton(0)) {
			// マウスが押されている
			Ray ray			= TargetCamera.ScreenPointToRay(Input.mousePosition); // レイを作成
			RaycastHit hit	= new RaycastHit();

			if (Physics.Raycast(ray, out hit, distance)){
				// オブジェクト
				GameObject obj = hit.collider.gameObject;
				TapBehaviour tap = (TapBehaviour)obj.GetComponent(typeof(TapBehaviour));
				if(tap != null) {
					tap.TapPress(ref hit);
				}
			}
		}
	}
}
