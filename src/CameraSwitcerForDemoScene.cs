using UnityEngine;
using ControlFreak2;

//This is crucial for the Camera Switcher to work in my testing scene (OPTIONAL).
//However, I use my camera switcher for demos only.

public class CameraSwitcerForDemoScene : MonoBehaviour {

    public GameObject[] Cameras;

    /// <summary>
    /// Expects at least two entries, each with a Camera; index 1 is the starting view.
    /// </summary>
    void Start () {
        Cameras[0].GetComponent<Camera>().enabled = false;
        Cameras[1].GetComponent<Camera>().enabled = true;
    }
	
	void Update () {


        // Both branches test the same key press; the else keeps one press from swapping twice.
        if(CF2Input.GetKeyDown(KeyCode.C) && Cameras[0].GetComponent<Camera>().enabled == false){

            Cameras[1].GetComponent<Camera>().enabled = false;
            Cameras[0].GetComponent<Camera>().enabled = true;

        }else if (CF2Input.GetKeyDown(KeyCode.C) && Cameras[1].GetComponent<Camera>().enabled == false)
        {
            Cameras[0].GetComponent<Camera>().enabled = false;
            Cameras[1].GetComponent<Camera>().enabled = true;
        }
            
	}
}
