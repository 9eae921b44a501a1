using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The queue of notice titles that roll across the top of the screen, one after another.
/// </summary>
public class RollSubtitlesManager
{
    static RollSubtitlesManager _instance;

    public static RollSubtitlesManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new RollSubtitlesManager();
            return _instance;
        }
    }

    /// <summary>Seconds after a title starts rolling before a new notice is taken.</summary>
    public const float RollInterval = 1f;

    Queue<string> _titles = new Queue<string>();

    /// <summary>The roll sequence, reset when the notice screen wakes.</summary>
    public Dictionary<int, int> SequenceList = new Dictionary<int, int>();
    /// <summary>When the last title started rolling, and how many titles have rolled.</summary>
    public float lastRealRollTime;
    public int lastRealRollNumber;
    /// <summary>When the rolling title started, and when the queue's last title did (set by the notice screen).</summary>
    public float lastTime;
    public float lastQueueTime;

    /// <summary>The title taken last.</summary>
    public string LastTitles { get; private set; }

    public int QueueCount { get { return _titles.Count; } }

    /// <summary>A title waits that has not rolled yet.</summary>
    public bool IsNextTitle { get { return _titles.Count > 0; } }

    public bool IsNextRollTime { get { return Time.realtimeSinceStartup - lastRealRollTime >= RollInterval; } }

    public void EnqueueTitles(string title)
    {
        _titles.Enqueue(title);
    }

    /// <summary>Takes the next title to roll.</summary>
    public string GetTitles()
    {
        LastTitles = _titles.Dequeue();
        lastRealRollTime = Time.realtimeSinceStartup;
        lastRealRollNumber++;
        return LastTitles;
    }
}
