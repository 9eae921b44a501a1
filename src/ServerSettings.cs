/*
 * Reads the server ip and port from the ServerSettings text asset in Resources through LitJson's
 * JsonMapper. A missing asset throws FileNotFoundException instead of returning null.
 */
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The game server's address, read from Resources/ServerSettings.json.
/// </summary>
public class ServerSettings
{
    public string ip;
    public int port;

    public static ServerSettings Load()
    {
        TextAsset asset = Resources.Load("ServerSettings") as TextAsset;
        if (asset == null)
            throw new FileNotFoundException("No Resources/ServerSettings.json");
        return JsonMapper.ToObject<ServerSettings>(asset.text);
    }
}
