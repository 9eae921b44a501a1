/*
 * Receives in-game notice packets, queues their texts in RollSubtitlesManager and in
 * AnnouncementUI's GM list, and shows them one at a time as a label moved by a TweenPosition.
 * Awake resets the manager's shared state and caches the tween before Start registers the packet
 * handler. Both the handler and LateUpdate, every half second of real time, call
 * showRollingSubtitles, which takes the next queued title only after the previous tween has
 * stopped.
 */
using UnityEngine;

public class InGameNoticeUI : MonoBehaviour
{
	public GameObject _noticeObj;
	public UILabel _noticeLabel;
	float		_hideTime;

    S2C_InGameNotice ingameNotice;

    private void Awake()
    {
        _noticeObj.SetActive(false);
        ingameNotice = new S2C_InGameNotice();
        // Resets the singleton's sequence map and roll counters each time this UI wakes, so state
        // from earlier use of the manager is discarded.
        RollSubtitlesManager.Instance.SequenceList = new System.Collections.Generic.Dictionary<int, int>();
        RollSubtitlesManager.Instance.lastRealRollTime = -1000f;
        RollSubtitlesManager.Instance.lastRealRollNumber = 0;

        // Must be cached before Start registers the handler, as showRollingSubtitles reads it.
        _rollPosition = _rollLabels.GetComponent<TweenPosition>();
    }
    private void Start()
    {
        PacketManager.Instance.AddPacket(PacketType.InGameNotice, Recv_S2C_InGameNotice);
    }
	private void Recv_S2C_InGameNotice(CPacket packet)
	{
        ingameNotice = packet.GetBsonPacket<S2C_InGameNotice>();
        if (ingameNotice == null)
            return;

        // While the manager reports that the next roll time has not come, the whole packet is
        // dropped, not queued.
        if (RollSubtitlesManager.Instance.IsNextRollTime == false)
            return;

        string message = null;
        bool isFirst = true;

        // If titles are still queued when the loop starts, the packet is dropped whole. Empty
        // messages are skipped. For ["A", "", "C"], A and C are queued, the GM list ends up
        // holding A and C, and the roll starts when C, the last entry, is queued; if the last
        // entry were empty, LateUpdate would start the roll instead.
        for (int i = 0; i < ingameNotice.msgNotice.Length; i++)
        {
            //제목 큐에 쌓인 자막이 있을 경우
            if (i == 0 && RollSubtitlesManager.Instance.QueueCount > 0)
                return;
                

            message = ingameNotice.msgNotice[i].msg;
            if (string.IsNullOrEmpty(message) == false)
            {
                RollSubtitlesManager.Instance.EnqueueTitles(message);

                if (i == ingameNotice.msgNotice.Length - 1)
                    showRollingSubtitles();

                if (isFirst == true)
                {
                    // 처음 한번만 공지 메시지 리스트 초기화 하고 그다음부터 공지 처리
                    AnnouncementUI.Instance.ClearGmAnnouncement();
                    isFirst = false;
                }

                AnnouncementUI.Instance.AddGmAnnouncement(message);
            }
        }
	}
	
	void LateUpdate()
	{
		// realtimeSinceStartup is not affected by Time.timeScale, so both checks keep running
		// while the game is paused that way.
		if (_noticeObj.gameObject.activeSelf && Time.realtimeSinceStartup >= _hideTime)
			_noticeObj.SetActive(false);

        // Polls every 0.5 s, so a stopped tween is followed by the next queued title.
        if (Time.realtimeSinceStartup - lastTime >= 0.5f)
        {
            lastTime = Time.realtimeSinceStartup;
            showRollingSubtitles();
        }
	}
	
	public void CloseButtonClick()
	{
		_noticeObj.gameObject.SetActive(false);
	}



    //-------------------------------------------------------
    //-------------------------------------------------------
    public GameObject _rollSubtitles;
    public UILabel _rollLabels;
    TweenPosition _rollPosition;
    private float lastTime;
    private int realRollNumber;

    /// <summary>
    /// The panel is hidden only while the tween is not playing, so a title already moving finishes
    /// its run.
    /// </summary>
    void showRollingSubtitles()
    {
        //한번도 보여지지 않은 자막이라면...
        if (RollSubtitlesManager.Instance.IsNextTitle == false)
        {
            if (_rollPosition.enabled == false)           
                _rollSubtitles.SetActive(false);

            return;
        }

        if (_rollSubtitles.activeSelf == false)
        {
            _rollSubtitles.SetActive(true);
        }
        else
        {
            //갯수가 없는데 활성화 상태라면...
            if (RollSubtitlesManager.Instance.QueueCount == 0)
            {
                if (_rollPosition.enabled == false)
                    _rollSubtitles.SetActive(false);

                return;
            }
        }
        //1. 타이틀 
        string title = null;
        //이동이 끝나면 타이틀 텍스트를 변경한다.
        if (_rollPosition.enabled == false && RollSubtitlesManager.Instance.QueueCount > 0)
        {           
            // A new title is taken only after the tween stops, and the tween restarts from the
            // beginning. When this empties the queue, lastQueueTime records the moment.
            title = RollSubtitlesManager.Instance.GetTitles();
            _rollPosition.ResetToBeginning();
            _rollPosition.PlayForward();
            RollSubtitlesManager.Instance.lastTime = Time.realtimeSinceStartup;

            if (RollSubtitlesManager.Instance.QueueCount == 0)
                RollSubtitlesManager.Instance.lastQueueTime = Time.realtimeSinceStartup;
        }
        else
        {
            // While a title is moving, its text is kept from LastTitles.
            title = RollSubtitlesManager.Instance.LastTitles;
        }
        _rollLabels.text = title;

        //일반 공지사항
        if (title != null && title.Contains("[") && title.Contains("]"))
        {
            _rollLabels.color = Color.white;

        }
        //긴급 공지사항
        else
        {
            _rollLabels.color = Color.green;
        }

        // A null or empty title stops the tween and hides the panel at once.
        if (string.IsNullOrEmpty(title))
        {
            _rollPosition.enabled = false;
            _rollSubtitles.SetActive(false);
            return;
        }

        // If no tween is running, for example when nothing new was dequeued, the panel is hidden
        // again after its text was set.
        if (_rollPosition.enabled == false)
            _rollSubtitles.SetActive(false);
    }
}
