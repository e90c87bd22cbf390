using UnityEngine;

public class googleplay : 
MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Opens the store page in the external browser.
	/// </summary>
	public void openLink(){
		Application.OpenURL("https://store.example/app");
	}
}
