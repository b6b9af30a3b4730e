/*
 * Button handlers that open the links JsonGetData stores in its static fields after a successful
 * config download.
 */
using UnityEngine;

public class URL_Button : MonoBehaviour
{
    // Start is called before the first frame update
    public void MoreGamesURL()
    {
        Application.OpenURL(JsonGetData._more); 
    }
    
    public void RateGameURL()
    {
        Application.OpenURL(JsonGetData._rating);
    }


    public void ShareFB()
    {
        Application.OpenURL(JsonGetData._FB);
    }

    public void NoAds()
    {
        Application.OpenURL(JsonGetData._noadv);
    }
}
