using UnityEngine;

/// <summary>
/// The random level panel: the active hero's level, and the button that rolls a new one.
/// </summary>
public class HeroUIRandomLv : MonoBehaviour
{
	public UILabel _nameLabel;
	public UILabel _levelLabel;

	public void SetupStage(short stageNum)
	{
		HeroInfo hero = HeroInven.Instance.ActiveHero;
		_nameLabel.text = hero.tableData.Name;
		_levelLabel.text = "Lv." + hero.level;
	}

	/// <summary>Asks for the roll; the panel shows the level once the reply is in.</summary>
	public void OnClickRandomLv()
	{
		HeroUIStateRandomLv.Instance.Send_C2S_Hero_RandomLv(HeroInven.Instance.ActiveHero.uid);
		StopCoroutine("WaitUntilUpdate");
		StartCoroutine("WaitUntilUpdate");
	}

	System.Collections.IEnumerator WaitUntilUpdate()
	{
		while (!HeroUIStateRandomLv.Instance.isUpdate)
		{
			yield return null;
		}
		SetupStage(0);
	}
}
