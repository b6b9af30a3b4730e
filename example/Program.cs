using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the engine's part for one game: starts the config server, loads "Game", runs its frames
// while it draws with the pointer as a player would, then shows "GameOver" and presses its links.
Scenes.configUrl = new Stubs.ConfigServer().url;
Scenes.Register();
SceneManager.LoadScene("Game");
GameObject line = null, cloud = null;

// Frames go on in real time until the config has come and the banner is requested.
for (int i = 0; i < 100 && JsonGetData._adv == null; i++)
{
    Step();
    Thread.Sleep(20);
}

// A steep stroke, which is destroyed, then a flat one under the player, which becomes a cloud.
Drag(1.5f, 0.5f, 0, 0.3f);
Run(0.3f);
Drag(-0.75f, -1.2f, 0.15f, 0);
for (int i = 0; i < 1000 && !GameObject.Find("Texts"); i++)
{
    Step();
}
string saved = Application.persistentDataPath + "/SAVEGAME.file";
Console.WriteLine("high score file: " + (File.Exists(saved) ? File.ReadAllText(saved) : "none"));
Run(3.5f);

// The four link buttons, pressed as the UI would press them.
URL_Button buttons = GameObject.Find("Buttons").GetComponent<URL_Button>();
buttons.MoreGamesURL();
buttons.RateGameURL();
buttons.ShareFB();
buttons.NoAds();

// Moves the pressed pointer a step each frame for 14 frames, then lets go.
void Drag(float x, float y, float dx, float dy)
{
    for (int i = 0; i <= 14; i++)
    {
        Scenes.Point(x + dx * i, y + dy * i, true);
        Step();
    }
    Scenes.Point(x + dx * 14, y + dy * 14, false);
    Step();
}

void Run(float seconds)
{
    for (float t = 0; t < seconds; t += Engine.step)
    {
        Step();
    }
}

// One frame, telling of strokes that end and clouds that are made.
void Step()
{
    Engine.Step();
    if (line is not null && !line)
    {
        Console.WriteLine("line destroyed");
        line = null;
    }
    line ??= GameObject.FindGameObjectWithTag("line");
    GameObject made = GameObject.FindGameObjectWithTag("lineCol");
    if (made && made != cloud)
    {
        cloud = made;
        Console.WriteLine("cloud made at " + made.transform.position + ", turned " + made.transform.rotation.eulerAngles.z);
    }
}
