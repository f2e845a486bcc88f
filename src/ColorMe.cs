/*
 * Keeps five sprites in the same color as SpriteRenderer1. SpriteRenderer1 and the
 * PlayerColorImage on the object named ManagerGame are set from ManagerGame.ColorPlayerInt: 1 is
 * red, 2 is yellow and 3 is white. Any other value leaves every color unchanged.
 */
using UnityEngine;

using UnityEngine.UI;



public class ColorMe : MonoBehaviour {



    public Color ColorRed;

    public Color ColorYellow;

    public Color ColorWhite;



    public SpriteRenderer SpriteRenderer1;

    public SpriteRenderer SpriteRenderer2;

    public SpriteRenderer SpriteRenderer3;

    public SpriteRenderer SpriteRenderer4;

    public SpriteRenderer SpriteRenderer5;

    public SpriteRenderer SpriteRenderer6;



    public static bool ColorRedBool;

    public static bool ColorYellowBool;

    public static bool ColorWhiteBool;



    // Use this for initialization

    void Start () {

		



    }

	

	// Update is called once per frame

	void Update () {



        // Copying happens before this frame's color choice, so the five follower sprites show the
        // color from the previous frame.
        SpriteRenderer2.GetComponent<SpriteRenderer>().color = SpriteRenderer1.GetComponent<SpriteRenderer>().color;

        SpriteRenderer3.GetComponent<SpriteRenderer>().color = SpriteRenderer1.GetComponent<SpriteRenderer>().color;

        SpriteRenderer4.GetComponent<SpriteRenderer>().color = SpriteRenderer1.GetComponent<SpriteRenderer>().color;

        SpriteRenderer5.GetComponent<SpriteRenderer>().color = SpriteRenderer1.GetComponent<SpriteRenderer>().color;

        SpriteRenderer6.GetComponent<SpriteRenderer>().color = SpriteRenderer1.GetComponent<SpriteRenderer>().color;







        if (ManagerGame.ColorPlayerInt == 1) {

            SpriteRenderer1.GetComponent<SpriteRenderer>().color = ColorRed;

            // Finds the ManagerGame object by name on every frame while this value holds, so the
            // UI image follows the player color.
            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().PlayerColorImage.color = ColorRed;



        }

        if (ManagerGame.ColorPlayerInt == 2) {

            SpriteRenderer1.GetComponent<SpriteRenderer>().color = ColorYellow;

            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().PlayerColorImage.color = ColorYellow;





        }

        if (ManagerGame.ColorPlayerInt == 3) {

            SpriteRenderer1.GetComponent<SpriteRenderer>().color = ColorWhite;

            GameObject.Find("ManagerGame").GetComponent<ManagerGame>().PlayerColorImage.color = ColorWhite;





        }









    }

}
