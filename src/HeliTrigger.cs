/*
 * Flags the landing pad as reached while a collider tagged Player is inside this trigger. The flag
 * goes to LevelManager1 for even Levelno 0–14 and to LevelManager2 for odd Levelno 1–15. On exit
 * the parking slider is also hidden and emptied, so each new entry fills it from zero.
 */
using UnityEngine;

public class HeliTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
	    if (col.gameObject.transform.tag=="Player")
	    {
		    // Levelno 16 and above matches neither branch, so no manager receives the flag.
		    if (GameController._instance.Levelno == 0 || GameController._instance.Levelno == 2 || GameController._instance.Levelno == 4 || GameController._instance.Levelno == 6 || GameController._instance.Levelno == 8 || GameController._instance.Levelno == 10 || GameController._instance.Levelno == 12 || GameController._instance.Levelno == 14)
		    {
			    LevelManager1.inst.HeliReached = true;

			    print("enter");
		    }
		    else if (GameController._instance.Levelno==1|| GameController._instance.Levelno == 3 || GameController._instance.Levelno == 5 || GameController._instance.Levelno == 7 || GameController._instance.Levelno == 9 || GameController._instance.Levelno == 11 || GameController._instance.Levelno == 13|| GameController._instance.Levelno == 15)
		    {
			    LevelManager2.inst.HeliReached = true;
		    }
	    }
    }

    private void OnTriggerExit(Collider col)
    {
	    if (col.gameObject.transform.tag=="Player")
	    {
		    GameController._instance.parkingslider.gameObject.SetActive(false);
		    GameController._instance.parkingslider.fillAmount = 0;
		    // Clearing HeliReached stops the manager's Update from calling Helireachedfun and
		    // makes any queued call return early.
		    if (GameController._instance.Levelno == 0 || GameController._instance.Levelno == 2 || GameController._instance.Levelno == 4 || GameController._instance.Levelno == 6 || GameController._instance.Levelno == 8 || GameController._instance.Levelno == 10 || GameController._instance.Levelno == 12 || GameController._instance.Levelno == 14)
		    {
			    LevelManager1.inst.HeliReached = false;

			    print("enter");
		    }
		    else if (GameController._instance.Levelno==1|| GameController._instance.Levelno == 3 || GameController._instance.Levelno == 5 || GameController._instance.Levelno == 7 || GameController._instance.Levelno == 9 || GameController._instance.Levelno == 11 || GameController._instance.Levelno == 13|| GameController._instance.Levelno == 15)
		    {
			    LevelManager2.inst.HeliReached = false;
		    }
	    }
    }
}
