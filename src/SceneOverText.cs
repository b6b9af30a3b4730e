using UnityEngine;
using UnityEngine.UI;

public class SceneOverText : MonoBehaviour
{
    public Text scoreText;
    public Text highScoreText;
    // Start is called before the first frame update
    void Start()
    {
        // Reads the statics that RecordScore set before the scene loaded. For example, 99.4 shows
        // as "99 km".
        scoreText.text = Mathf.RoundToInt(ScoreRecord.currentScore) + " km";
        highScoreText.text = Mathf.RoundToInt(ScoreRecord.highScore) + " km";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
