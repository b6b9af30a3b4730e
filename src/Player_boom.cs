using UnityEngine;

public class Player_boom : MonoBehaviour
{
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Every press fires the "start" trigger, so the Animator needs a trigger of that name.
            animator.SetTrigger("start");
        }
    }
}
