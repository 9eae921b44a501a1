/*
 * Writes one announcement's title and body into its two labels.
 */
using UnityEngine;

public class AnnouncementContentUI : MonoBehaviour {

    public UILabel Title;
    public UILabel DetailsText;

	public void SetContent(string title , string detail)
    {
        Title.text = title;
        DetailsText.text = detail;
    }

}
