using UnityEngine;

public class GameManager : MonoBehaviour
{
    public Transform camera;
    public GameObject speedup;
    public int speedupNum;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only until three "SpeedUp" objects exist, each placed 3 units above the camera at
        // its frame.
        if(speedupNum < 3)
        {
            speedup = new GameObject("SpeedUp");
            speedup.transform.position = new Vector3(0, camera.position.y + 3, 0);
            speedupNum++;
        }
    }

    public void StarPositionChange(GameObject gameObject)
    {
        
    }
}
