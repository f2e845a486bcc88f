using UnityEngine;
using UnityEngine.Video;
public class CameraFollow : MonoBehaviour {

	public Transform PlayerGame;


    // Use this for initialization
    void Start () {
        
			
	}
	
	// Update is called once per frame
	void Update () {


			// A z offset of -10 keeps the camera in front of sprites at z 0.
			transform.position = PlayerGame.transform.position + new Vector3(0, 0, -10);


	}
		



}
