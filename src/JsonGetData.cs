using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JsonGetData : MonoBehaviour
{
    
    // The config's address, set in the inspector.
    public string path = "https://www.config-host.example/game/config.php";
    private string jsonString;

  

    /// <summary>
    /// These are static so other scripts can read them without a reference. They are null until the
    /// request completes.
    /// </summary>
    public static string _adv;
    public static string _FB;
    public static string _noadv;
    public static string _more;
    public static string _rating;
    public static string _next;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GetData());
        // Runs before the request finishes, so it prints the value held before this load.
        print(_adv);

    }
    public IEnumerator GetData()
    {
        WWW itemsData = new WWW(path);//주소에는 php파일 경로 입력
        // Resumes only after the download has finished.
        yield return itemsData;

        // A failed request or an empty body leaves the config and the links as they were.
        if (!string.IsNullOrEmpty(itemsData.error) || string.IsNullOrEmpty(itemsData.text))
        {
            print("config not loaded: " + itemsData.error);
            yield break;
        }

        jsonString = itemsData.text;    //jsonString에 DB값 저장

        // Fields missing from the JSON stay null, and URL_Button opens these values directly.
        ServerData sd = JsonUtility.FromJson<ServerData>(jsonString);

        _adv = sd.adv;  
        _FB = sd.FB;
        _noadv = sd.noadv;
        _more = sd.more;
        _rating = sd.rating;
        _next = sd.next;
        print(sd.adv);
        //배너 출력
        GetComponent<AdBanner>().RequestBanner(_adv);

    }

    /*************************Json 직렬화 *****************************/
    [System.Serializable]
    public class ServerData
    {
        public string adv;
        public string FB;
        public string noadv;
        public string more;
        public string rating;
        public string next;
    }
}
