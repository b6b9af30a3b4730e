/*
 * While the player stays in this trigger, records the score through a ScoreRecord on the same
 * object and then loads sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadGameover : MonoBehaviour
{
    public string sceneName;
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            print("yes");
            ScoreRecord scoreRecord = GetComponent<ScoreRecord>();
            scoreRecord.RecordScore();

            SceneManager.LoadScene(sceneName);
            print("no");

        }
    }
}
