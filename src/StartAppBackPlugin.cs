using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartApp.StartAppWrapper .loadAd();
    }

    // Update is called once per frame
    void Update()
    {
        // See if the back button is pressed.
        if (Input.GetKeyUp(KeyCode.Escape)&& !StartApp.StartAppWrapper.onBackPressed(gameObject.name))
        {
            // Quits only when the ad SDK reports that it did not handle the back press.
            exit();
        }
    }


    void exit()
    {
            Application.Quit();
    }
}
