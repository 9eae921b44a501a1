using UnityEngine;

/// <summary>
/// The hero screen's model stage: a hero's model under a holder, the area and back effects, and
/// the model's animations.
/// </summary>
public class HeroUIModelManager : MonoBehaviour
{
	public static HeroUIModelManager Instance;

	/// <summary>Holds the shown model; screens place and turn the model through it.</summary>
	public GameObject _holder;
	public GameObject _areaEffect;
	public GameObject _backEffect;

	private GameObject _model;
	private HeroUIConst.ModelType _modelType;

	void Awake()
	{
		Instance = this;
	}

	public void Show(HeroUIConst.ModelType modelType)
	{
		_modelType = modelType;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>The model of the hero's data code, made under the holder when it is not the shown one.</summary>
	public GameObject GetHeros(HeroUIConst.ModelType modelType, string dataCode)
	{
		if (_model == null || _model.name != dataCode)
		{
			DestroyModel(_model);
			_model = new GameObject(dataCode);
			_model.transform.SetParent(_holder.transform, false);
		}
		return _model;
	}

	public void SwitchCharAreaEffect(HeroUIConst.ModelType modelType, bool isOn)
	{
		_areaEffect.SetActive(isOn);
	}

	public void SwitchBackEffect(bool isOn)
	{
		_backEffect.SetActive(isOn);
	}

	/// <summary>Plays the model's animation; onFinished runs when it ends.</summary>
	public void PlayModelAnimation(int index, EventDelegate onFinished)
	{
		Animation animation = _model != null ? _model.GetComponent<Animation>() : null;
		if (animation != null)
		{
			animation.Play();
		}
		if (onFinished != null)
		{
			onFinished.Execute();
		}
	}

	public void DestroyModel(GameObject model)
	{
		if (model != null)
		{
			if (model == _model)
			{
				_model = null;
			}
			Destroy(model);
		}
	}

	public void TurnOffEffect()
	{
		_areaEffect.SetActive(false);
		_backEffect.SetActive(false);
	}
}
