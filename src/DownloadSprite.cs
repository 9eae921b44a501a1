using System.Collections;
using UnityEngine;

/// <summary>
/// A widget that shows an image downloaded from a URL.
/// </summary>
public class DownloadSprite : UIWidget
{
    public string url;
    public byte[] texture;

    /// <summary>Shows the image at url, sized to size.</summary>
    public void SetTexture(string url, Vector2 size)
    {
        this.url = url;
        width = (int)size.x;
        height = (int)size.y;
        StartCoroutine(Download(url));
    }

    IEnumerator Download(string path)
    {
        using (WWW www = new WWW(path))
        {
            yield return www;
            if (www.error == null && path == url)
                texture = www.bytes;
        }
    }
}
