/*
 * Keeps the player's profile on disk: loads PlayerCache._playerData when the game object wakes
 * (checkVersion on a stored profile, newGame on a new one), and saveProfile writes it back as JSON.
 */
using System.IO;
using UnityEngine;
using Newtonsoft.Json;

public class PlayerCore : define
{
    public static string PROFILE = "playerProfile.json";

    void Awake()
    {
        PlayerCache playerCache = GetComponent<PlayerCache>();
        string path = Path.Combine(Application.persistentDataPath, PROFILE);
        if (File.Exists(path))
        {
            playerCache._playerData = JsonConvert.DeserializeObject<SaveDataPlayer>(File.ReadAllText(path));
            playerCache.checkVersion();
        }
        else
        {
            playerCache._playerData = new SaveDataPlayer();
            playerCache.newGame();
            saveProfile();
        }
    }

    public void saveProfile()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, PROFILE), JsonConvert.SerializeObject(GetComponent<PlayerCache>()._playerData));
    }
}
