/*
 * Stores the high score as JSON in a file under Application.persistentDataPath. The static
 * playerData and _highScore are shared with ScoreRecord, which calls LoadData to compare scores
 * and SaveData to keep a new best. Awake builds an empty PlayerData first, so a save made before
 * any load still has an object to fill.
 */
using UnityEngine;
using System.IO;    // 파일 입/출력을 위해 
using UnityEngine.UI;

public class DataBase : MonoBehaviour
{
    public string SAVE_FILE = "/SAVEGAME";
    public string FILE_EXTENTION = ".file";

    public static PlayerData playerData;

    public Text highScoreText;

    public static float _highScore;



    private void Awake()
    {
        playerData = new PlayerData();
    }

    void Start()
    {
        LoadData();
    }

    public void NewRecord()
    {
        SaveData();
    }

    public void SaveData()
    {
        // FileMode.Create overwrites any earlier save, and _highScore is copied into playerData
        // just before serializing.
        Stream stream = File.Open(Application.persistentDataPath + SAVE_FILE + FILE_EXTENTION, FileMode.Create);
        StreamWriter writer = new StreamWriter(stream);
        playerData.highScore = _highScore;
        writer.Write(JsonUtility.ToJson(playerData));
        writer.Close();
    }

    public void LoadData()
    {
        if (File.Exists(Application.persistentDataPath + SAVE_FILE + FILE_EXTENTION))
        {
            Stream stream = File.Open(Application.persistentDataPath + SAVE_FILE + FILE_EXTENTION, FileMode.Open);

            if (stream != null)
            {
                StreamReader reader = new StreamReader(stream);
                PlayerData loaded = null;
                // Malformed JSON throws ArgumentException, which leaves loaded null, so the
                // previous playerData and its high score are kept.
                try
                {
                    loaded = JsonUtility.FromJson<PlayerData>(reader.ReadToEnd());
                }
                catch (System.ArgumentException)
                {
                }

                if (loaded != null)
                {
                    playerData = loaded;
                }

                _highScore = playerData.highScore;

                reader.Close();
            }
        }
        else
        {
            _highScore = 0;
        }
    }
}
