/*
 * Serializable record of the best score, saved as JSON by DataBase.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public float highScore;
}
