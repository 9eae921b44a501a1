/*
 * Shows the hero info panel: it builds the panel from its prefab when absent, hides the top bar,
 * fills the panel for the inventory's active hero and displays that hero's 3D model at a fixed
 * spot, while Hide removes the models and the panel again.
 */
using UnityEngine;

/// <summary>
/// Hero Info State
/// </summary>
public class HeroUIStateInfo 
	: HeroUIStateBase
{
	public static HeroUIStateInfo 	Instance;               // 싱글톤

	public HeroUIManager			_manager;
	public HeroUIInfo				_ui;
	public GameObject				_uiPrefab;              // the panel's template

    private GameObject _hero;

    public HeroInfo _activeHero;   // 영웅 정보
	
	void Awake()
	{
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
    }

    // Use this for initialization
	protected override void Start()
	{
		base.Start();

        _hero = null;
	}

	public override void Show()
	{
        // The panel is made per use: one destroyed (the specialization screen does so) is made again.
        if (_ui == null)
        {
            _ui = NGUITools.AddChild(_manager.gameObject, _uiPrefab).GetComponent<HeroUIInfo>();
        }
        // Runs only when both the state and the panel are inactive, so a repeated Show does not
        // reload the hero.
        if (_manager != null && _ui != null && !IsActive() && !_ui.gameObject.activeSelf)
		{
			base.Show();
			NGUITools.SetActive(_ui.gameObject, true);
            TopInfoUI.Instance.Hide();
            CheckUpdate();
		}
	}
	
	public override void Hide()
	{
        if (_manager != null && _ui != null && IsActive() && _ui.gameObject.activeSelf)
		{
			base.Hide();
			HeroUIModelManager.Instance.Hide();
			NGUITools.SetActive(_ui.gameObject, false);
		}
	}

    /// <summary>
    /// 업데이트 체크
    /// </summary>
    private void CheckUpdate()
    {
        if (_manager != null && IsActive() && _ui.gameObject.activeSelf)
        {
            // Without an active hero the panel is not set up and no model is shown.
            _activeHero = HeroInven.Instance.ActiveHero;
            if (_activeHero != null)
            {
                _ui.Setup();

                CreateModel(_activeHero.tableData.DataCode);
            }
            else
            {
                Debug.Log("_activeHero is NULL");
            }
        }
    }

    private void CreateModel(string hero)
    {
        if (!string.IsNullOrEmpty(hero))
        {
            HeroUIModelManager.Instance.Show(HeroUIConst.ModelType.Hero);
            _hero = HeroUIModelManager.Instance.GetHeros(HeroUIConst.ModelType.Hero, hero);
            if (_hero != null)
            {
                // Placement is applied to the model's parent: local position (-370, -228), scale
                // 200, and a 180 degree turn about Y.
                _hero.transform.parent.localPosition = new Vector3(-370,-228, 0);
                _hero.transform.parent.localScale = new Vector3(200, 200, 200);
                _hero.transform.parent.eulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                Debug.LogError(string.Format("Loading Hero model Error : {0}", hero));
            }
        }
    }
}
