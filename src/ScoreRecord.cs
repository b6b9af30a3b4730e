/*
 * Keeps the last run's score and the best score in static fields, so both survive loading the next
 * scene. RecordScore takes the player's maxHeight, reloads the saved best through a DataBase on
 * the same object, and saves when the best is beaten. Start uses the previous score to pick the
 * backgrounds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;    // 파일 입/출력을 위해 

public class ScoreRecord : MonoBehaviour
{
    public static float currentScore;
    public static float highScore;

    public GameObject playerObj;

    public Image bg;
    public Sprite bg1;
    public Sprite bg2;
    public Sprite bg3;
    public Image cloud1;
    public Image cloud2;
    public Sprite cloud2a;
    public Sprite cloud2b;
    public Image HardGame;

    // Start is called before the first frame update

    private void Start()
    {
        if (bg != null)
        {
            // Example: a score of 150 shows bg2 with the second pair of cloud sprites; a score of
            // 200 or more shows bg3, reveals HardGame and hides both clouds.
            if (currentScore < 100)
            {
                bg.GetComponent<Image>().sprite = bg1;
            }
            else if (currentScore < 200)
            {
                bg.GetComponent<Image>().sprite = bg2;
                cloud1.GetComponent<Image>().sprite = cloud2a;
                cloud2.GetComponent<Image>().sprite = cloud2b;

            }
            else
            {
                bg.GetComponent<Image>().sprite = bg3;
                HardGame.enabled = true;
                cloud1.enabled = false;
                cloud2.enabled = false;
            }
        }
    }


    public void RecordScore()
    {
        player player = playerObj.GetComponent<player>();
        if (player != null)
        {
            currentScore = player.maxHeight;
        }
        print(currentScore);
        

        DataBase dataBase = GetComponent<DataBase>();
        // Reloading first means the comparison is against the best score on file.
        dataBase.LoadData();

        highScore = DataBase._highScore;

        if (currentScore > highScore)
        {
            highScore = currentScore;
            DataBase._highScore = highScore;

            dataBase.SaveData();
        }
    }
}
