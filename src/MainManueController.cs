/*
 * Animates the main menu and handles its exit prompt. Start slides the logo, Play and rate objects
 * to their resting local positions and makes Play pulse. Holding Escape slides them off screen and
 * brings the AfterExit panel in. No reverses this: it sends the panel away and returns the other
 * objects to the same targets Start used. Yes quits, Playgame loads scene 1 and rate calls
 * TsAdsManager.
 */
using UnityEngine;

public class MainManueController : MonoBehaviour
{

	public GameObject logo;
    public GameObject Play;
    public GameObject rateus;
    public GameObject mainmanue;
    public GameObject AfterExit;
    void Start()
    {
        AudioListener.pause = false;

        iTween.MoveTo(logo, iTween.Hash("y", 1.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));
        
        iTween.MoveTo(Play, iTween.Hash("x",2.9f,"y",-1.6f ,"time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

        iTween.MoveTo(rateus, iTween.Hash("x", -2.9f, "y", -1.6f, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

        iTween.ScaleTo(Play, iTween.Hash("x", 1.1f, "y", 1.1f, "time", .5f, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));

    }

    void Update()
    {
        // Set again on every frame, so the menu is held in landscape-left.
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // GetKey is true on every frame the key is held, so these tweens are issued again each
        // frame until the key is released.
        if (Input.GetKey(KeyCode.Escape))
        {
            iTween.MoveTo(AfterExit, iTween.Hash("y", 1.6f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(Play, iTween.Hash("x", 7f, "y", 0.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

            iTween.MoveTo(rateus, iTween.Hash("x", -7f, "y", 0.0f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

            iTween.MoveTo(logo, iTween.Hash("y", 5.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));
            
        }
    }


    public void Yes()
    {
        Application.Quit();
    }
    public void No()
    {
        // The logo, Play and rate targets match those in Start, so the menu returns to its opening
        // layout.
        iTween.MoveTo(AfterExit, iTween.Hash("y", 8.0f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));


        iTween.MoveTo(logo, iTween.Hash("y", 1.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

        iTween.MoveTo(Play, iTween.Hash("x", 2.9f, "y", -1.6f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

        iTween.MoveTo(rateus, iTween.Hash("x", -2.9f, "y", -1.6f, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.easeOutSine));

    }

    public void Playgame()
    {
        Application.LoadLevel(1);
    }

    public void rate()
    {
        TsAdsManager.RateUs();
    }
}
