using UnityEngine;

/// <summary>
/// Staying in a GameCompleteTrigger for 5 seconds completes the level. Leaving it cancels.
/// </summary>
public class PlayerTriggers : MonoBehaviour {

    //enity for camera 
	RaycastHit hit ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	//if player tiggered with objectay thn following method will wor
	private void OnTriggerEnter(Collider other)
	{
		//if il triggered with gamecomplete tigger thn complete game method will be call
		if (other.tag == "GameCompleteTrigger") {
            //if there is bomb sphere, then boom sphere shod be appear
            if (other.gameObject.transform.GetChild(0))
            {
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
			//after 5 sec , complete mehod will be call
			Invoke ("Complete", 5f);
		}
	}

	//when user trigger out the bomb 
	private void OnTriggerExit(Collider other)
	{
		if(other.tag == "GameCompleteTrigger")
		{
            //get back the writen script
            if (other.gameObject.transform.GetChild(0))
            {
                other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
			// CancelInvoke with no arguments drops every pending Complete call on this component.
			CancelInvoke ();
		}
	}
	//complete method i already discribed it
	void Complete()
	{
		GameUIController.instance.GameCompleted ();
	}
}
