/*
 * FreshMan activity panel: it uses the base reward behaviour and only sets its activity type at
 * Start.
 */
using UnityEngine;

public class ActivityUIFreshMan : ActivityUIBase
{
    public override void Start()
    {
        base.Start();
        CurActivityType = ActivityUIConst.ActivityType.FreshMan;
    }

    public override void Localization()
    {
        base.Localization();
    }
}
