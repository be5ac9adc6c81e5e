using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// Starts the game as the engine would: scenes registered, prefabs made, the Menu scene loaded.
public static class Game
{
    public static void Start(string prefsFile = null)
    {
        Engine.Reset();
        PlayerPrefs.FilePath = prefsFile;
        SceneManager.Register("Menu", MenuScene.Build);
        SceneManager.Register("GamePlay", GamePlayScene.Build);
        Prefabs.Register();
        SceneManager.LoadScene("Menu");
        // The remote values arrive once the scene's CC_Interface listens for them.
        RemoteSettings.Load(Path.Combine(AppContext.BaseDirectory, "remote-settings.json"));
    }
}
