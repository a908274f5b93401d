/*
 * Drives a 2D camera from touch input and scripted moves. One-finger drags and scripted targets
 * both write destinationPosition, and Update lerps the transform toward it only while dragMove or
 * pinchMove is set. Pinch zoom runs only when GoPinch is set. Every move is clamped to a rectangle
 * derived from background size, screen aspect and zoom. MoveTo is the shared scripted path, which
 * TreePeopleMenu, CameraMove and AroundMap start as coroutines.
 */
using UnityEngine;
using System.Collections;

public class MoveCamera : MonoBehaviour {
	private Vector3 startPosition;
	private Vector3 totalDeltaPosition;
	private Vector3 destinationPosition;
	private float moveSpeed;
	private float smoothSpeed;
	public float height;
	public float width;
	public float BackgroundHeight;
	public float BackgroundWidth;
	public float ScreenHeight;
	public float ScreenWidth;
	public float ClampHeight;
	public float ClampWidth;

	public bool dragMove;
	public bool pinchMove;
	public float perspectiveZoomSpeed = 0.5f;
	public float orthoZoomSpeed = 0.05f;
	public float drageMoveLimit = 10f;
	public bool activeTouch = true;
	public bool GoPinch = false; // 인게임 pinch 비활성화
	protected bool mouseDown = false;

	//OnAwake
	void Awake() {
		// Awake overwrites any inspector values for these fields, e.g. drageMoveLimit's
		// initializer of 10 becomes 1.
		moveSpeed = 0.04f;
		smoothSpeed = 9f;
		ScreenHeight = Screen.height;
		ScreenWidth = Screen.width;
		BackgroundWidth = 1280;
		perspectiveZoomSpeed = 0.5f;
		orthoZoomSpeed = 0.05f;
		dragMove = false;
		drageMoveLimit = 1f; // 마우스 클릭시 drag 문제때문에 수치 낮게 수정
		pinchMove = false;
		activeTouch = true;
	}

	//OnStart
	void Start() {
		startPosition = transform.position;
		destinationPosition = transform.position;  

		// Example: BackgroundWidth 1280, a 960x720 screen and orthographicSize 5 give a visible
		// span of 960, so ClampWidth = 320/144 ≈ 2.22. Start does not floor these at zero, unlike
		// Update.
		ClampWidth = (BackgroundWidth - (ScreenWidth * ((720 * this.GetComponent<Camera>().orthographicSize / 5) / ScreenHeight))) / 144;
		ClampHeight = (BackgroundHeight - (720 * this.GetComponent<Camera>().orthographicSize / 5)) / 144;
	}
	
	//Set BackgroundSize
	public void SetBackgroundHeight(float Height = 720) {
		BackgroundHeight = Height;
	}
	
	public void SetBackgroundWidth(float Width = 1280) {
		BackgroundWidth = Width;
	}
	
	//하나의 터치만 드래그 했을 때
	void Update() {
	    // Case.일반 드래그 이벤트
		if(Input.touchCount == 1 && activeTouch) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				startPosition = transform.position;
				destinationPosition = transform.position;
				totalDeltaPosition = Vector3.zero;

				dragMove = false;
				pinchMove = false;

			}
			else if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				Vector3 deltaPosition = new Vector3(Input.GetTouch(0).deltaPosition.x, Input.GetTouch(0).deltaPosition.y, 0);
				// Subtracting the finger delta makes the view follow the finger; a 50 px move
				// right shifts the destination x by -2.
				totalDeltaPosition -= moveSpeed * deltaPosition;
				destinationPosition = startPosition + totalDeltaPosition;
			}
		}

		// Case.핀치 줌인/출
		if(Input.touchCount == 2 && GoPinch) {
			dragMove = false;
			pinchMove = true;

			//Case.1 드래그 후 핀치로 넘어왔을 때 
			destinationPosition = transform.position;
			startPosition = transform.position;
			totalDeltaPosition = Vector3.zero;


            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each 
            // frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // If the camera is orthographic...
            if (this.GetComponent<Camera>().isOrthoGraphic){
                GetComponent<Camera>().orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

		//Zoom out clamp : 두손가락이 세로로 위치해 있을때, 화면이 작아지는 현상 수정
                GetComponent<Camera>().orthographicSize = Mathf.Clamp(GetComponent<Camera>().orthographicSize, 3.5f, 5f);
            }
            else{
                GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                // Clamp the field of view to make sure it's between 0 and 180.
                GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);
            }
		}
		
	    // Case.드래그 맥스리밋 넘은 이벤트
		if((destinationPosition - startPosition).magnitude >= drageMoveLimit) {
			dragMove = true;
		}
		
	    // Case.일정 주기 지나면
		if(dragMove) {
			// Once within 0.1 units, the glide ends and the drag state is reset. pinchMove is not
			// cleared here; it stays set until a new single touch begins or MoveTo runs, so this
			// block keeps running each frame.
			if((destinationPosition - transform.position).magnitude <= 0.1f) {
				dragMove = false;
				startPosition = transform.position;
				destinationPosition = transform.position;
				totalDeltaPosition = Vector3.zero;
			}
		}

           
	    // Case.둘중 하나라도 true 이면!
		if(dragMove || pinchMove) {
			// At 60 fps the factor is 9/60 = 0.15, covering 15% of the remaining distance per
			// frame.
			float x = Mathf.Lerp(transform.position.x, destinationPosition.x, smoothSpeed * Time.deltaTime);
			float y = Mathf.Lerp(transform.position.y, destinationPosition.y, smoothSpeed * Time.deltaTime);
			
			// Recomputed each moving frame because pinch zoom changes the visible span.
			ClampWidth = (BackgroundWidth - (ScreenWidth * ((720 * this.GetComponent<Camera>().orthographicSize / 5) / ScreenHeight))) / 144;
			ClampHeight = (BackgroundHeight - (720 * this.GetComponent<Camera>().orthographicSize / 5)) / 144;
			
			if(ClampWidth <= 0) {
				ClampWidth = 0;
			}
			
			if(ClampHeight <= 0) {
				ClampHeight = 0;
			}
			
			x = Mathf.Clamp(x, -ClampWidth, ClampWidth);
			y = Mathf.Clamp(y, -ClampHeight, ClampHeight);
			
			// Z is always forced to -10, whatever the destination's z.
			transform.position = new Vector3(x, y, -10);
		}
	}

	

	/// <summary>
	/// Only single-touch drags are blocked for the 0.5 s lockout; pinch still runs if GoPinch is
	/// set. The Vector2 target gets z 0, which Update overrides.
	/// </summary>
	public IEnumerator MoveTo(Vector2 destinationPoint, float delayTime) {
		yield return new WaitForSeconds(delayTime);
		startPosition = transform.position;
		totalDeltaPosition = Vector3.zero;

		dragMove = false;
		pinchMove = false;
		activeTouch = false;

		destinationPosition = destinationPoint;
		startPosition = transform.position;

		yield return new WaitForSeconds(0.5f);
		activeTouch = true;
	}
	
	public void TreePeopleMenu(Vector3 MenuPosition) {
		Vector3 CenterPosition = this.transform.position;
		Vector2 MoveDistance = Vector2.zero;
		// Margins scale with zoom. At orthographicSize 5, distance is 1.6 and height is 5. The
		// local height hides the public field.
		float distance = 1.6f*this.GetComponent<Camera>().orthographicSize/5;
		float screenDistance = (ScreenWidth * ((720 * this.GetComponent<Camera>().orthographicSize / 5) / ScreenHeight)) / 144;
		float height = (720 * this.GetComponent<Camera>().orthographicSize / 5) / 144;
		
		if(MenuPosition.x > CenterPosition.x+screenDistance-distance) { 
			// Example: camera y 0, menu y 4 and height 5 give 4 > 3.4, so the shift is 4 + 1.6 - 5
			// = 0.6.
			MoveDistance.x = MenuPosition.x+distance-CenterPosition.x-screenDistance;
		}
		else if(MenuPosition.x < CenterPosition.x-screenDistance+distance) {
			MoveDistance.x = MenuPosition.x-distance-CenterPosition.x+screenDistance;
		}
		
		if(MenuPosition.y > CenterPosition.y+height-distance) { 
			MoveDistance.y = MenuPosition.y+distance-CenterPosition.y-height;
		}
		else if(MenuPosition.y < CenterPosition.y-height+distance) {
			MoveDistance.y = MenuPosition.y-distance-CenterPosition.y+height;
		}
		
		if(MoveDistance == Vector2.zero) {
			return;
		}
		else {
			// Converts the relative shift into an absolute target for MoveTo.
			MoveDistance.x += CenterPosition.x;
			MoveDistance.y += CenterPosition.y;

			StartCoroutine(MoveTo(MoveDistance, 0f));
			return;
		}
	}
	
	// 건물, 꿈돌이클릭/ 클리어창 클릭 버튼 동일하게 연결시켜주는 함수
	public void CameraMove(string direction = "")
	{
		// ClampWidth and ClampHeight here hold whatever Start or the last moving frame computed;
		// unknown strings do nothing.
		switch(direction)
		{
		case "":
			break;
		case "TopLeft":
			StartCoroutine(MoveTo(new Vector2(-ClampWidth,ClampHeight), 0f));
			break;
		case "TopRight":
			StartCoroutine(MoveTo(new Vector2(ClampWidth,ClampHeight), 0f));
			break;
		case "BottomRight":
			StartCoroutine(MoveTo(new Vector2(ClampWidth,-ClampHeight), 0f));
			break;
		case "BottomLeft":
			StartCoroutine(MoveTo(new Vector2(-ClampWidth,-ClampHeight), 0f));
			break;
		case "Center":
			StartCoroutine(MoveTo(new Vector2(0f,0f), 0f));
			break;
		}
	}

	// AroundMap 변경점: 두번째 MoveTo를 추가
	// Before: 세로사진
	// After: 세로사진, 가로사진 통합
	public void AroundMap() {
        Debug.Log("AroundMap");

        // Both coroutines start together. The first moves to the top edge after 1 s, and the
        // second moves to the bottom edge after 2 s, each with its own touch lockout.
        StartCoroutine(MoveTo(new Vector2(0f , ClampHeight) , 1f));
		StartCoroutine(MoveTo(new Vector2(0f , -ClampHeight) , 2f));
	}
}
