/*
 * Holds the rows of a private chat view and checks outgoing private messages before they are sent.
 * CreateChatSlot fills m_PrivateChatMsgSlotList with ChattingUI.MaxChatLine rows from the prefab,
 * and Reposition then lays out each one. CheckMsg runs a message through a minimum interval, a
 * repeated-text limit and a burst limit, then cleans, filters and trims it and passes it to
 * ChattingUI.Instance.Send_C2S_Chat_Private_Send. A refused message posts a notice instead and
 * clears the input.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class PrivateChattingUI : MonoBehaviour {
	public PrivateChatUserInfo userInfo;
	public List<ChattingUISlot> m_PrivateChatMsgSlotList = new List<ChattingUISlot>();
	public GameObject _chatMsgPrefab;
	private float _currentMsgTime = 0.0f;
	private float _lastChatTime = 0.0f;
	private float _currentGuildMsgTime = 0.0f;
	private float _lastGuildChatTime = 0.0f;
	private string _chatSendMsgBefore = string.Empty;
	private string _chatSendMsg = string.Empty;
	private int _restrictInputCount = 0;
	private int _restrictSameCount = 0;
	private float _restrictLastChatTime = 0.0f;
	private int _restrictGuildInputCount = 0;
	private int _restrictGuildSameCount = 0;
	private float _restrictGuildLastChatTime = 0.0f;
	private bool _isWarningChat = false;
	public int _currentChatLine = 0;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	public void CreateChatSlot()
	{
		// Stops at the first child that cannot be created or has no ChattingUISlot, keeping the
		// rows already added. A null prefab creates no rows.
		if (_chatMsgPrefab != null) 
		{
			for (int i = 0; i < ChattingUI.MaxChatLine; ++i) 
			{				
				GameObject go = NGUITools.AddChild (gameObject, _chatMsgPrefab);
				if (go != null) 
				{
					ChattingUISlot chatSlot = go.GetComponent<ChattingUISlot> ();
					if (chatSlot != null) 
					{
						m_PrivateChatMsgSlotList.Add (chatSlot);
					} 
					else 
					{
						Debug.Log ("Not found component of ChattingUISlot");
						return;
					}
				} 
				else 
				{
					Debug.Log ("Cant create object from ChatMsgprefab");
					return;
				}
			}
		}
	}

	public void Reposition()
	{
		// Indexes rows 0 to MaxChatLine-1, so CreateChatSlot must have added them all. Nothing
		// happens while userInfo is null.
		if (userInfo != null) 
		{
			for (int i = 0; i < ChattingUI.MaxChatLine; ++i) 
			{
				m_PrivateChatMsgSlotList [i]._MsgTable.Reposition ();
			}
		}
	}

	public void CheckMsg(string inputText, float _chatInterval, int _chatRestrictionInputTimeRange, int _chatRestrictionInputCount, int _chatRestrictionSameCount, int _chatRestrictionTime)
	{
		_currentMsgTime = Time.realtimeSinceStartup;
		// A message within _chatInterval seconds of the last sent one is refused. Refused messages
		// do not move _lastChatTime.
		if(_currentMsgTime-_lastChatTime < _chatInterval)
		{
			ChattingUI.Instance.AddChatMessage(ChattingUI.ChatType.kNotify, string.Format(InGameMessageTable.GetPropertyFromLanguage("ChattingUI_Main_InputChatDelay"), _chatInterval), false,this);
			ChattingUI.Instance.PrivateChatInput.value = string.Empty;
			ChattingUI.Instance.PrivateChatInput.isSelected = false;
			return;//출력하지 않음(도배방지기능)
		}
		string typedText = inputText;
		// With _chatRestrictionSameCount 3, two repeats of the last typed text bring the counter
		// to 2. The next message then takes the else branch and is refused if it comes within
		// _chatRestrictionTime of _restrictLastChatTime; otherwise the counter restarts at 0.
		if(_restrictSameCount<(_chatRestrictionSameCount-1))
		{
			if(_chatSendMsgBefore == inputText)
			{
				++_restrictSameCount;
			}
			else
			{
				_restrictSameCount=0;
			}
		}
		else
		{
			float elapsedTime = _currentMsgTime-_restrictLastChatTime;
			if( elapsedTime< _chatRestrictionTime )
			{
				ChattingUI.Instance.AddChatMessage(ChattingUI.ChatType.kNotify, string.Format(InGameMessageTable.GetPropertyFromLanguage("ChatRestriction_Input"),GameUtil.GetTimeString((int)(_chatRestrictionTime-elapsedTime))), false,this);
				ChattingUI.Instance.PrivateChatInput.value = string.Empty;
				ChattingUI.Instance.PrivateChatInput.isSelected = false;
				return;//출력하지 않음
			}
			_restrictSameCount = 0;
		}
		// Each message within _chatRestrictionInputTimeRange seconds of _restrictLastChatTime
		// raises the count. Once it reaches _chatRestrictionInputCount, the next message is
		// refused until _chatRestrictionTime has passed, and then counting restarts.
		// _restrictLastChatTime moves only on a send made while the count is 0.
		if(_restrictInputCount<_chatRestrictionInputCount)
		{
			if(_currentMsgTime-_restrictLastChatTime<_chatRestrictionInputTimeRange)
			{
				++_restrictInputCount;
			}
			else
			{
				_restrictInputCount=0;
			}
		}
		else
		{
			float elapsedTime = _currentMsgTime-_restrictLastChatTime;
			if( elapsedTime< _chatRestrictionTime )
			{
				ChattingUI.Instance.AddChatMessage(ChattingUI.ChatType.kNotify, string.Format(InGameMessageTable.GetPropertyFromLanguage("ChatRestriction_Input"),GameUtil.GetTimeString((int)(_chatRestrictionTime-elapsedTime))), false,this);
				ChattingUI.Instance.PrivateChatInput.value = string.Empty;
				ChattingUI.Instance.PrivateChatInput.isSelected = false;
				return;//출력하지 않음
			}
			_restrictInputCount = 0;
		}				

		// StripSymbols runs only when "[" appears. After it, the literal two-character text
		// backslash-n is removed.
		if(inputText.Contains("["))
		{
			inputText=NGUIText.StripSymbols(inputText);
		}

		if(inputText.Contains("\\n"))
		{
			inputText = inputText.Replace("\\n", string.Empty);
		}

		// Each filter entry, lowercased, is used as a regular expression, and every
		// case-insensitive match becomes ***.
		if(ChatFilterTable.Instance.Table != null)
		{
			string str = string.Empty;
			for(int i = 0 ; i < ChatFilterTable.Instance.Table.Length; ++i)
			{
				str = ChatFilterTable.Instance.Table[i].FilterStr.ToLower();			
				if(System.Text.RegularExpressions.Regex.IsMatch(inputText, str, RegexOptions.IgnoreCase)	)//불건전어 필터
				{
					inputText = System.Text.RegularExpressions.Regex.Replace(inputText, str, "***", RegexOptions.IgnoreCase);//불건전어를 솎아낸다
					if(!_isWarningChat)
					{
						_isWarningChat = true;//불건전한 글이 한번이라도 들어갔을경우
					}
				}
			}
		}

		// The MaxChatSize Note sets the limit, or 35 without that entry. With 35, a 40-character
		// text becomes its first 35 characters followed by "...".
		GlobalTableData charSize = Table<GlobalTableData>.GetProperty("MaxChatSize");
		int defaultChatSize=35;
		if(charSize!=null)
		{									
			defaultChatSize =charSize.Note;
		}
		if( defaultChatSize<inputText.Length)
		{
			inputText=string.Format("{0}...",inputText.Remove(defaultChatSize));
		}
		// If filtering leaves the text empty, nothing is sent, and the input and timers stay as
		// they were.
		if(!string.IsNullOrEmpty(inputText))
		{
			_chatSendMsg = inputText;			
			ChattingUI.Instance.PrivateChatInput.value = string.Empty;
			ChattingUI.Instance.PrivateChatInput.isSelected = false;
			_lastChatTime = _currentMsgTime;
			if(_restrictInputCount == 0)
			{
				_restrictLastChatTime = _currentMsgTime;
			}
			ChattingUI.Instance.Send_C2S_Chat_Private_Send (_chatSendMsg);	
			// The stored text is the one typed, before clean-up, filter and trim, as the next
			// repeat check compares the typed text against it.
			_chatSendMsgBefore = typedText;
		}
	}
}
