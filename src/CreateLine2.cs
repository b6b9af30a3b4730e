/*
 * Turns a mouse drag into a two-point LineRenderer. On release, a nearly level stroke becomes a
 * cloud, which gets a tagged BoxCollider2D child fitted to the segment and a fade coroutine; any
 * other stroke is destroyed. The first press also starts a 1.5 second timer that gives the player
 * its Rigidbody2D. player reads the public alphaF as its bounce multiplier and clears the static
 * isFirstJump on its first bounce.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreateLine2 : MonoBehaviour
{
    [SerializeField]
    public static bool isFirstJump = true;
    public LineRenderer line;          //라인 컴포넌트
    Vector3 mousePos;
    Vector3 startPos, endPos;
    BoxCollider2D col;
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public bool gameStart;
    public float lineLength;
    public GameObject Player;
    public float maxDistance = 1f;
    bool isDrawing;
    public float alphaF = 0.5f;
    public Material m;

    

    // Start is called before the first frame update
    void Start()
    {
       // The static value outlives this component, so each Start sets it back to true and the
       // first cloud again gets the long hold.
       isFirstJump = true;
    }

    // Update is called once per frame
    void Update()
    {
        /**** 선 그리기 ****/

        if (Input.GetMouseButtonDown(0))
        {            //마우스 첫 누른 좌표   
            isDrawing = true;

            GameObject oldLine = GameObject.FindGameObjectWithTag("line");

            if (oldLine != null)
            {
                Destroy(oldLine.gameObject);
            }

            // line is null after CreateCloud, and a destroyed LineRenderer also compares equal to
            // null, so a fresh one is built in both cases.
            if(line == null)
            {
                createLine();
            }

            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);     //마우스 좌표 
            mousePos.z = 0;
            line.SetPosition(0, mousePos);                  //라인 첫 좌표 = 마우스 첫 좌표 
            startPos = mousePos;

            if(gameStart == false)
            {
                StartCoroutine(WaitStart());
                gameStart = true;
                
            }
           
        }

        // Ends the stroke on release or once a drag passes maxDistance, using endPos from the last
        // held frame. Example: start (0,0) and end (3,1) give dy 1 < 2 and dx 3 > 1, so it becomes
        // a cloud; end (0.5,0) fails the dx test and is destroyed.
        if (Input.GetMouseButtonUp(0) || lineLength > maxDistance)
        {
            lineLength = 0;

            if (line != null)
            {


                if (Mathf.Abs(startPos.y - endPos.y) < 2 && Mathf.Abs(startPos.x - endPos.x) > 1)
                {
                    line.material = mat1;
                    line.SetWidth(1f, 1f);
                    CreateCloud();

                }

                else
                {
                    Destroy(line.gameObject);
                }
            }
        }

        if (lineLength >= maxDistance)
        {
            Destroy(line.gameObject);
        }

        if(Input.GetMouseButton(0))
        {
            if (line)
            {//line안의 내용이 지워졌을 때 실행시키지 않기 위함 
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                mousePos.z = 0;
                line.SetPosition(1, mousePos);
                endPos = mousePos;
                lineLength = Vector3.Distance(startPos, endPos);
            }
        }
    }
       
    void createLine()
    {
        // Each stroke object destroys itself 2.5 seconds after it is created, whether or not it
        // became a cloud.
        line = new GameObject("Line").AddComponent<LineRenderer>();
        line.tag = "line";
        line.material = mat2;
        Destroy(line.gameObject, 2.5f);
        line.SetVertexCount(2);
        line.SetWidth(1f, 1f);
        line.useWorldSpace = true;
    }

    void addColliderToLine()
    {
        BoxCollider2D col = new GameObject("Collider").AddComponent<BoxCollider2D>();       //빈 오브젝트 만들기
        col.transform.parent = line.transform;                                            //라인 오브젝트에 넣기
        float lineLength = Vector3.Distance(startPos, endPos);
        col.size = new Vector3(lineLength, 0.1f, 1f);
        col.tag = "lineCol";

        Vector3 midPoint = (startPos + endPos) / 2;
        col.transform.position = midPoint;

        // Angle comes from the absolute slope, negated when the segment falls from left to right.
        // Example: (0,0) to (2,2) gives 45 degrees, and (2,0) to (0,2) gives -45.
        float slope = Mathf.Abs(startPos.y - endPos.y) / Mathf.Abs(startPos.x - endPos.x);      //기울기 알아내기
        if ((startPos.y < endPos.y && startPos.x > endPos.x) || (endPos.y < startPos.y && endPos.x > startPos.x))
        {
            slope *= -1;
        }

        slope = Mathf.Rad2Deg * Mathf.Atan(slope);
        col.transform.Rotate(0, 0, slope);
    }

    void CreateCloud()
    {
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);  //닿을 좌표
        mousePos.z = 0;
        line.SetPosition(1, mousePos);     //line 두번쨰 점을 마우스위치로 
        endPos = mousePos;
        isDrawing = false;
        addColliderToLine();

        StartCoroutine(AlphaControl());
    
        // The cloud object stays in the scene, but clearing the field makes the next press build a
        // new LineRenderer.
        line = null;
    }

    IEnumerator AlphaControl()
    {
        // This runs before the coroutine's first yield, so line is read before CreateCloud clears
        // it.
        Renderer rend = line.GetComponent<Renderer>();

        // Fade-in: i from 5 to 10 gives alpha 0.5 up to 1.0 in six steps, 0.1 s apart.
        for (int i = 5; i <= 10; i++)
        {
            alphaF = i / 10.0f;
            if (rend != null)
            {
                rend.material.color = new Color(1, 1, 1, alphaF);
                
            }
            yield return new WaitForSeconds(0.1f);
        }
       
        if (rend != null)
        {
            // Full opacity is held for 3 s until player clears isFirstJump, and for 0.3 s after
            // that.
            if (isFirstJump)
            {
                yield return new WaitForSeconds(3.0f);
                print(isFirstJump);
            }
            else
            {
                yield return new WaitForSeconds(0.3f);
                print(isFirstJump);
            }
        }
        
        // Fade-out: twenty steps 0.05 s apart take alpha from 1.0 down to 0.05, and the loop ends
        // before reaching 0.
        for (int i = 20; i > 0; i--)
        {
           
            alphaF = i / 20.0f;
            if (rend != null)
            {
                rend.material.color = new Color(1, 1, 1, alphaF);
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    IEnumerator WaitStart()
    {

        yield return new WaitForSeconds(1.5f);
        player p = Player.gameObject.GetComponent<player>();
        p.AddRigidBody();
    }
}
