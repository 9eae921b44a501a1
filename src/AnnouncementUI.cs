/*
 * Shows a panel of announcements. The first time the panel is shown, an XML file is downloaded and
 * one entry is added per UpdateExplain node. Lines queued through AddGmAnnouncement are numbered
 * into one extra GM entry each time Show runs. After any entry is added, the table is repositioned
 * at the end of the frame.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnnouncementUI : MonoBehaviour
{
    public UILabel TitleLabel;
    public GameObject AnnouncementPrefab;
    public UITable AnnouncementParent;
    public List<string> GMAnnouncement = new List<string>();

    private AnnouncementContentUI GMObject;

	#region singleton
	private static AnnouncementUI m_Instance;
	public static AnnouncementUI Instance
	{
		get { return m_Instance; }
	}
	#endregion

    /// <summary>
    /// Built in Start; the download coroutine exits at once while it is empty.
    /// </summary>
    private string m_Url;

	void Awake()
	{
		// Only the first instance becomes the singleton; later ones keep running but are not
		// reachable through Instance.
		if(m_Instance == null)
		{
			m_Instance = this;
		}

        // Deactivating here defers Start until the panel is first shown, so the download starts on
        // first Show.
        Hide();
	}

	void Start()
    {
        // Appending the current tick count makes each run's URL differ.
        m_Url = ClientSocket.Instance.clientLoginInfo.downloadURL  + "/AnnouncementTable.xml" + "?" + System.DateTime.Now.Ticks;

        TitleLabel.text = InGameMessageTable.GetPropertyFromLanguage("Announcement_TitleText");

        StopCoroutine("DownLoadAnnouncementXML");
        StartCoroutine("DownLoadAnnouncementXML");
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}

	IEnumerator DownLoadAnnouncementXML()
	{
        if (string.IsNullOrEmpty(m_Url))
        {
            yield break;
        }

        WWW www = new WWW(m_Url);

		yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            www.Dispose();
            yield break;
        }

        XmlDocument xmldoc = new XmlDocument();
        // With a null resolver, external entities and DTDs referenced by the file are not fetched.
        xmldoc.XmlResolver = null;
        xmldoc.LoadXml(www.text);

        XmlNodeList nodeList = xmldoc.SelectNodes("AnnouncementTable/UpdateExplain");

        string title = string.Empty;
        string text = string.Empty;

        // Each node's UpdateContent Text attributes are joined with no separator into one body,
        // and text is reset so entries do not share content.
        foreach (XmlNode node in nodeList)
        {
            XmlNodeList UpdateContentList = node.SelectNodes("UpdateContent");

            title = (node as XmlElement).GetAttribute("Title");

            foreach (XmlNode content in UpdateContentList)
            {
                XmlElement temp = (XmlElement)content;
                text += temp.GetAttribute("Text");
            }

            AddAnnouncement(title, text);

            text = string.Empty;
        }

        //Clear
        www.Dispose();
        yield break;
	}

    /// <summary>
    /// Waits for the end of the frame so newly added children are in the table before Reposition
    /// lays them out.
    /// </summary>
    IEnumerator SortAnnouncement()
    {
        yield return new WaitForEndOfFrame();
        AnnouncementParent.Reposition();
    }

    public void ClearGmAnnouncement()
    {
        GMAnnouncement.Clear();
    }

    public void AddGmAnnouncement(string text)
    {
        GMAnnouncement.Add(text);
    }

    /// <summary>
    /// Numbers the queued lines, e.g. ["a","b"] → "1.a\n2.b\n"; an empty list adds or updates
    /// nothing, so an earlier GM entry keeps its text.
    /// </summary>
    void AddGmAnnouncement()
    {
        string gmText = string.Empty;
        int num = 0;
        foreach (string txt in GMAnnouncement)
        {
            num += 1;
            gmText = string.Format("{0}{1}.{2}{3}",gmText , num , txt , "\n");
        }

        if (!string.IsNullOrEmpty(gmText))
        {
            AddAnnouncement(InGameMessageTable.GetPropertyFromLanguage("Announcement_GmTitle"), gmText , true);
        }
    }

    /// <summary>
    /// A GM entry reuses the stored GMObject when one exists, so repeated Show calls update one
    /// entry instead of adding more.
    /// </summary>
    public void AddAnnouncement(string title, string contents , bool isGm = false)
    {
        if (isGm && GMObject != null)
        {
            GMObject.SetContent(title, contents);
        }
        else
        {
            AnnouncementContentUI obj = NGUITools.AddChild(AnnouncementParent.gameObject, AnnouncementPrefab).GetComponent<AnnouncementContentUI>();
            obj.SetContent(title, contents);
            // Downloaded entries get a "1" prefix and the GM entry ends up with "21", which keeps
            // its name distinct from the others.
            obj.name = "1" + obj.name;

            if (isGm)
            {
                GMObject = obj;
                GMObject.name = "2" + GMObject.name;
            }
        }
        
        StopCoroutine(SortAnnouncement());
        StartCoroutine(SortAnnouncement());
    }

    /// <summary>
    /// Activating the panel before adding the GM entry lets Start run on first show.
    /// </summary>
    public void Show()
	{
		gameObject.SetActive(true);
        AddGmAnnouncement();
	}

    public void OnCloseButtonClick()
    {
        Hide();
    }

}
