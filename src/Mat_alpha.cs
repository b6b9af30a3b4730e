using UnityEngine;

public class Mat_alpha : MonoBehaviour
{
    public float alphaf = 0.5f;
    // Update is called once per frame
    void Update()
    {
        // Reassigns the colour every frame, so changes to alphaf show immediately.
        Renderer rend = GetComponent<Renderer>();
        rend.material.color = new Color(1, 1, 1, alphaf);
    }
}
