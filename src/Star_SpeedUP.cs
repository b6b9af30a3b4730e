/*
 * Places this pickup at a random x within ±2.2 and moves it upward again as the camera climbs past
 * it.
 */
using UnityEngine;

public class Star_SpeedUP : MonoBehaviour
{
    public Transform camera;

    // Start is called before the first frame update
    public float initPositionY;
    public bool hasHeightLimit;
    public float distanceUp = 65;
    public float HelightLimit = 200;
    public bool willDestory = true;

    void Start()
    {
        float initPositionX = Random.Range(-2.2f, 2.2f);
        float initPositionYs = Random.Range(-2f, 2f);

        // Starts at y 0, then moves along its local up by initPositionY plus a random amount
        // within ±2.
        transform.position = new Vector2(initPositionX, 0);
        transform.Translate((Vector2.up * (initPositionY + initPositionYs)));
    }

    void Update()
    {
        // Once the camera is more than 15 units above it, it moves distanceUp higher unless a
        // height limit is set and it already sits at or above HelightLimit. Example: at y 10 with
        // the camera at 26, it moves to 75.
        if (camera.position.y > transform.position.y + 15)
        {
            if (hasHeightLimit == false || (hasHeightLimit == true && transform.position.y < HelightLimit))
            {

                float randoms = Random.Range(-2.2f, 2.2f);
                transform.position = new Vector2(randoms, transform.position.y + distanceUp);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (willDestory == true)
        {
            float randoms = Random.Range(-2.2f, 2.2f);
            transform.position = new Vector2(randoms, transform.position.y + 65);
        }
    }
}
