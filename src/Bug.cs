using UnityEngine;

/// <summary>
/// Holds no behaviour; other scripts react to the "Bug" tag, not this type.
/// </summary>
public class Bug : MonoBehaviour {
    // Use this for initialization
    public void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
