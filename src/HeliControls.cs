/*
 * Hides the on-screen helicopter controls for two seconds after Start, then shows them. Button
 * handlers write flight inputs into PlayerPrefs under Vertical, Horizontal, MouseX and MouseY.
 * Each press stores a fixed value and each null method stores 0, so a reader of a key sees the
 * last button state. CastRay maps a 2D ray hit on objects named Forward, Backward, Right or Left
 * to the matching press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HeliControls : MonoBehaviour
{
	public GameObject HelicopterControls;
    // Start is called before the first frame update
    void Start()
    {
	    HelicopterControls.SetActive(false);
	    Invoke("Waittime",2f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Waittime()
    {
	    HelicopterControls.SetActive(true);
    }

    void CastRay()
	{
		// Casts from the pointer through the main camera. Physics2D.Raycast only hits 2D
		// colliders.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit2D raycasthit2D = Physics2D.Raycast(ray.origin, ray.direction,Mathf.Infinity);
		Debug.DrawRay(ray.origin,ray.direction * 50,Color.red);
		if (raycasthit2D.collider != null)
		{
			Debug.Log(raycasthit2D.collider.gameObject.name);
			if (raycasthit2D.collider.gameObject.name == "Forward")
			{
				MouseYUp();
			}
			else if (raycasthit2D.collider.gameObject.name == "Backward")
			{
				MouseYDown();
			}
			else if (raycasthit2D.collider.gameObject.name == "Right")
			{
				MouseXRight();
			}
			else if (raycasthit2D.collider.gameObject.name == "Left")
			{
				MouseXLeft();
			}
		}
	}

	void Die()
	{
		Destroy(gameObject);
	}
	 public void VerticalUp()
	    {
		    // Up writes 0.35 but Down writes only -0.01, so the two vertical directions differ in
		    // size.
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
	      /// <summary>
	      /// Left stores +0.05 and Right stores -0.05, the reverse of Horizontal, where Right is
	      /// positive.
	      /// </summary>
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
