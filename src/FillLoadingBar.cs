/*
 * Animates a fake loading bar that slows as it fills: fast below 60%, slower up to 80%, crawling
 * up to 90%, then stopped until a caller jumps it to 90% or completes it. Completing hides the bar
 * and shows both completion objects.
 */
using UnityEngine;

public class FillLoadingBar : MonoBehaviour {

	private UISlider slider;                                      // Slider reference
	public GameObject startGame;				// 완료시 화면
	public GameObject credit;				// 완료시 화면
	public UILabel sliderLabel;

	void Awake() {
		slider = GetComponent<UISlider>();						// get the UISlider component
		slider.value = 0;										// set the UISlider to 0
	}

	void Start(){
		
	}

	void Update() {  

		// From 0 at 0.2 per second the bar reaches 60% in about 3 seconds, while the last band
		// (0.1 at 0.005 per second) takes about 20.
		if (slider.value < 0.6f) {
			slider.value += 0.2f * Time.deltaTime;
			sliderLabel.text = "LOADING... (" + (slider.value*100).ToString ("N0") +  "%)";
		}
		else if (slider.value < 0.8f) {
			slider.value += 0.05f * Time.deltaTime;
			sliderLabel.text = "LOADING... (" + (slider.value*100).ToString ("N0") +  "%)";
		}
		else if (slider.value < 0.9f) {
			slider.value += 0.005f * Time.deltaTime;
			sliderLabel.text = "LOADING... (" + (slider.value*100).ToString ("N0") +  "%)";
		}
    }

	public void completeLogInLoading(){
		print ("completeLoading");
		slider.value = 0.9f;
	}

	public void completeLoading(){
		print ("completeLoading");
		slider.value = 1.0f;
		gameObject.SetActive (false);
		startGame.SetActive (true);
		credit.SetActive (true);
	}
}
