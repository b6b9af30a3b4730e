/*
 * Cycles an Image through five sprites. Starting after 1 s, SpriteLoop runs every transTime * 10
 * seconds. Each run shows sprites 0 to 3 for transTime each and sprite 4 for six times that. One
 * run therefore lasts 10 × transTime (5 s by default), which matches the repeat interval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvokeRating : MonoBehaviour
{

    public Sprite[] ratingSprite;
    public float transTime = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("SpriteLoop", 1, transTime * 10);
    }

    void SpriteLoop()
    {
        StartCoroutine(SpriteTrans());
    }

    IEnumerator SpriteTrans()
    {
        GetComponent<Image>().sprite = ratingSprite[0];
        yield return new WaitForSeconds(transTime);
        GetComponent<Image>().sprite = ratingSprite[1];
        yield return new WaitForSeconds(transTime);
        GetComponent<Image>().sprite = ratingSprite[2];
        yield return new WaitForSeconds(transTime);
        GetComponent<Image>().sprite = ratingSprite[3];
        yield return new WaitForSeconds(transTime);
        GetComponent<Image>().sprite = ratingSprite[4];
        yield return new WaitForSeconds(transTime * 6);
    }

}
