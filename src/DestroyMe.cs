/*
 * Destroys its own game object DestroyGameInt seconds after the delayed Destroy call.
 */
using UnityEngine;

using UnityEngine.SceneManagement;



public class DestroyMe : MonoBehaviour {

    public float DestroyGameInt;



    void Start()
    {

        

    }

    void Update () {



        Destroy(gameObject, DestroyGameInt);



    }

}
