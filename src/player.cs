/*
 * Controls the jumping player. It tracks the highest point reached for the km counter, reacts to
 * pickup and hazard triggers with forces or a teleport, and bounces off clouds. It has no
 * Rigidbody2D until the CreateLine2 start timer calls AddRigidBody, and the handlers that use rb
 * rely on that call. Bounce strength comes from CreateLine2.alphaF on the lineManage object, which
 * is read into _alphaF every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class player : MonoBehaviour
{
    Vector3 startPos, endPos;
    Rigidbody2D rb;
    
    CreateLine2 createLine2;
    public GameObject lineGO;
    bool start;
    public float speed = 50;
    float height;
    float initHeight;
    public float maxHeight;

    public float speedM = 1.0f;
    public Text highScoreText;
    public Transform camera;

    AudioSource AudioSource;
    public AudioClip JumpAudio;
    public AudioClip SpeedUpAudio;
    public AudioClip GGAudio;
    public AudioClip ReboundAudio;
    public AudioClip BHAudio;

    public GameObject smokeObj;
    public GameObject deleteLine;
    public GameObject lineCol;
    public GameObject lineB;
    public float _alphaF;
    float cloudDistance = 5;
    CreateLine2 cl;
    // Start is called before the first frame update
    void Start()
    {
        createLine2 = lineGO.GetComponent<CreateLine2>();
        start = createLine2.gameStart;
        initHeight = transform.position.y;
        AudioSource = GetComponent<AudioSource>();
        lineB = GameObject.FindGameObjectWithTag("lineManage");
    }

    // Update is called once per frame
    void Update()
    {
        //최대거리
        height = transform.position.y - initHeight;

        // maxHeight only rises, so falling back never lowers the score. Example: initHeight -3 and
        // y 12.6 give a height of 15.6, shown as 16 km.
        if(height > maxHeight)
        {
            maxHeight = height;
        }

        highScoreText.text = string.Empty + Mathf.RoundToInt(maxHeight) + " km";

        GameObject placedLine = GameObject.FindGameObjectWithTag("line");

        // With maxDistance above 5, the tagged line found each frame is destroyed.
        if(lineGO.GetComponent<CreateLine2>().maxDistance > cloudDistance)
        {
            if (placedLine != null)
            {
                Destroy(placedLine.gameObject);
            }
        }

        _alphaF = lineB.GetComponent<CreateLine2>().alphaF;
     
        // Values in (0, 0.5] are raised to 0.5, so a fading cloud still gives at least half the
        // bounce force.
        if(_alphaF <= 0.5 && _alphaF != 0)
        {
            _alphaF = 0.5f;
        }
    }
  
    public void AddRigidBody()
    {
        gameObject.AddComponent<Rigidbody2D>();
        rb = GetComponent<Rigidbody2D>();
        rb.mass = 0.27f;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Finish")
        {
            AudioSource.PlayOneShot(GGAudio);
        }

        if (col.gameObject.tag == "SpeedUp")
        {
            // SpeedUp, Bird, BlackHole and Rebound act only while the player is less than 5 units
            // above the camera.
            if(transform.position.y < camera.position.y + 5)
            {
                AudioSource.PlayOneShot(SpeedUpAudio);
                // With the default speed 50 and speedM 1, a rising player gets 50 upward and a
                // falling one gets 25 downward, which speeds up the current motion.
                if(rb.velocity.y > 0)
                {
                    rb.AddForce(Vector2.up * speed * speedM);
                }

                if(rb.velocity.y < 0)
                {
                    rb.AddForce(Vector2.down * speed * speedM / 2);
                }
                
            }
            
        }

       if(col.gameObject.tag == "Bird")
        {
            if(transform.position.y < camera.position.y + 5)
            {
                rb.simulated = false;
                rb.simulated = true;

                // This push opposes the motion: about 16.7 down when rising and 25 up when
                // falling.
                if (rb.velocity.y > 0)
                {
                    rb.AddForce(Vector2.down * speed * speedM /3 );
                }

                if (rb.velocity.y < 0)
                {
                    rb.AddForce(Vector2.up * speed * speedM / 2);
                }

            }
        }

       if(col.gameObject.tag == "BlackHole")
        {
            if(transform.position.y < camera.position.y + 5)
            {
                AudioSource.PlayOneShot(BHAudio);
                // Teleports the player 30 units up at a random x within ±2.2.
                transform.position = new Vector2(Random.Range(-2.2f, 2.2f), transform.position.y + 30);
                rb.simulated = false;
                rb.simulated = true;
            }
        }

        if(col.gameObject.tag == "Rebound")
        {
            if (transform.position.y < camera.position.y + 5)
            {
                AudioSource.PlayOneShot(ReboundAudio);
                if (rb.velocity.y > 0)
                {
                    rb.AddForce(Vector2.up * speed * speedM);
                }

                // A falling player gets three times the force of a rising one (150 against 50 by
                // default), so the pad sends the player up either way.
                if (rb.velocity.y < 0)
                {
                    rb.AddForce(Vector2.up * speed * speedM * 3);
                }
            }
        }

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "MaxHeight")
        {
            print("jkjkj");
            // Runs on every physics step inside the zone: a vertical speed of 10 becomes 9.5, then
            // 9.025, while x speed is kept.
            rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y*0.95f);
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "lineCol")
        {
            deleteLine = GameObject.FindGameObjectWithTag("line");
            AudioSource.PlayOneShot(JumpAudio);

            // Bounce force is speed times the cloud alpha, for example 50 × 0.75 = 37.5. Clearing
            // isFirstJump cuts later clouds' hold to 0.3 s.
            rb.AddForce(Vector2.up * speed * _alphaF);
            CreateLine2.isFirstJump = false;


            lineCol = GameObject.FindGameObjectWithTag("lineCol");
            // Smoke takes the tagged collider's position and rotation and is removed after 0.5 s;
            // destroying the line also removes its collider child.
            GameObject smokeEffect = Instantiate(smokeObj, new Vector2(lineCol.transform.position.x, lineCol.transform.position.y), lineCol.transform.rotation);
            Destroy(smokeEffect.gameObject, 0.5f);

            if(deleteLine != null)
            {
                Destroy(deleteLine.gameObject);
            }

        }
    }

    IEnumerator SpeedUp()//스피드 증가 코루틴
    {
        // Multiplies speedM for 3 seconds, then divides by the same factor to undo it.
        speedM *= 1.3f;
        yield return new WaitForSeconds(3);
        speedM /= 1.3f;
    }


    IEnumerator SpeedDown()//속도 감소 코루틴
    {
        speedM /= 2f;
        yield return new WaitForSeconds(3);
        speedM *= 2f;
    }

    IEnumerator BlackHoleControl()
    {

        yield return new WaitForSeconds(3);
        transform.position = new Vector2(Random.Range(-2.2f, 2.2f), transform.position.y + 10);

    }

}
