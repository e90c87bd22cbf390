using UnityEngine;

public class privacypolicy : MonoBehaviour {
	/// <summary>
	/// Opens the privacy policy in the system browser.
	/// </summary>
	public void openLink(){
		Application.OpenURL("https://studioblog.example/p/privacy-policy.html");
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
