/*
 * Gives UI buttons the same PlayerPrefs input writers as HeliControls, with identical keys and
 * values. It has no delayed control panel and no raycast lookup, and its Start and Update are
 * empty.
 */
using UnityEngine;

public class HeliControls1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each press writes one fixed float and its null method writes 0. The held state lives only in
    /// PlayerPrefs.
    /// </summary>
    public void VerticalUp()
    {
	    PlayerPrefs.SetFloat("Vertical",0.35f);
    }

    public void VerticalDown()
    {
	    PlayerPrefs.SetFloat("Vertical",-0.01f);
    }

    public void Verticalnull()
    {
	    PlayerPrefs.SetFloat("Vertical",0f);

    }
    public void HorizontalRight()
    {
	    PlayerPrefs.SetFloat("Horizontal",0.2f);
	    
    }

    public void HorizontalLeft()
    {
	    PlayerPrefs.SetFloat("Horizontal",-0.2f);

    }

    public void Horizontalnull()
    {
	    PlayerPrefs.SetFloat("Horizontal",0f);

    }
      public void MouseXLeft()
      {
	      PlayerPrefs.SetFloat("MouseX",0.05f);
      }

      public void MouseXRight()
      {
	      PlayerPrefs.SetFloat("MouseX",-0.05f);
      }

      public void MouseXnull()
      {
	      PlayerPrefs.SetFloat("MouseX",0f);
      }

      public void MouseYUp()
      {
	      PlayerPrefs.SetFloat("MouseY",0.05f);
      }

      public void MouseYDown()
      {
	      PlayerPrefs.SetFloat("MouseY",-0.05f);
      }

      public void MouseYnull()
      {
	      PlayerPrefs.SetFloat("MouseY",0f);
      }
    
}
