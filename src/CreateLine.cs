/*
 * Moves this object to the pointer and turns on its TrailRenderer so it draws a stroke, then hides
 * the trail when the mouse is released. The pointer ray is cut with a plane through the object
 * that faces the camera, so the object keeps its depth.
 */
using UnityEngine;

public class CreateLine : MonoBehaviour
{
    TrailRenderer tr;

    // Start is called before the first frame update
    void Start()
    {
        tr = GetComponent<TrailRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Plane plane = new Plane(Camera.main.transform.forward * -1, this.transform.position);
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        float RayLength;

        // A touch counts only on the frame it begins, but the mouse counts on every frame it is
        // held.
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButton(0) )
        {
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit, 10f))
            {
                Debug.DrawLine(ray.origin, hit.point);
            }

            if(plane.Raycast(ray, out RayLength))
            {
                this.transform.position = ray.GetPoint(RayLength);
            }

            tr.enabled = true;


        }

        else if(Input.GetMouseButtonUp(0))
        {
            tr.enabled = false;
        }

    }

}
