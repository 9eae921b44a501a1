/// <summary>
/// Where the client finds its deliver service and its downloads (S2C_CDNInfo.info).
/// </summary>
public class ClientLoginInfo
{
    public string devilerUrl;
    public string downloadURL;
}
