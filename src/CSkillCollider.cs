using UnityEngine;
using CMiniJSON;				// json 파싱하기 위함.

// 하나의 스프라이트만 감지하는 클래스로 해야 한다. 이것보다 하위 오브젝트가 sprite를 가져서는 안 된다.
public class CSkillCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}
	
	//이걸 호출하기 위해선 스프라이트에 CapsuleCollider2D Component가 추가되어 있어야 한다.
	// 스프라이트에 붙이는 건 아니고 그냥 CapsuleCollider2D인 GameObject를 추가해서 그 아래에 이 스크립트를 넣는다.
	void OnTriggerEnter2D(Collider2D collider) {
		// The parent must exist and have an OnTriggerEvent receiver. SendMessage reports an error
		// otherwise.
		this.transform.parent.SendMessage("OnTriggerEvent", collider);
		return;
	}
	
}
