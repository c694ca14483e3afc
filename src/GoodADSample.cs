/*
 * Draws three test buttons every frame with the immediate-mode GUI. A click logs a message and
 * calls the matching static wrapper to show the normal, full-screen-only or dialog-only ad.
 */
using UnityEngine;

public class GoodADSample : MonoBehaviour {

    void OnGUI()
    {
        // The buttons are 100 pixels tall and start at y 10, 150 and 300, so they never overlap.
        Rect area1 = new Rect(10, 10, 400, 100);
        if (GUI.Button(area1, "showGoodAD test")) {
            print("showGoodAD");
            GoodADBinding.BindShowGoodAd();
        }

        Rect area2 = new Rect(10, 150, 400, 100);
        if (GUI.Button(area2, "showGoodADFullScreen test")) {
            print("showGoodADfullScreen");
            GoodADBinding.BindShowGoodAdForFullScreenOnly();
        }

        Rect area3 = new Rect(10, 300, 400, 100);
        if (GUI.Button(area3, "showGoodADDialog test")) {
            print("showGoodADDialog");
            GoodADBinding.BindShowGoodAdForDialogOnly();
        }

    }

}
