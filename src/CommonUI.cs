using UnityEngine;

/// <summary>
/// The shared screen that presents a hero just received: its model, title, name and grade.
/// </summary>
public class CommonUI : MonoBehaviour
{
    public static CommonUI Instance;

    public UILabel _title;
    public UILabel _name;
    public UISprite[] _gradeStars;
    public GameObject _light;
    public string _modelCode;

    void Awake()
    {
        Instance = this;
    }

    public void DisplayCharacterModel(string dataCode, string title, string name, int grade)
    {
        _modelCode = dataCode;
        _title.text = title;
        _name.text = name;
        for (int i = 0; i < _gradeStars.Length; i++)
            _gradeStars[i].gameObject.SetActive(i < grade);
        _light.SetActive(true);
        gameObject.SetActive(true);
    }

    public void TurnOffLight()
    {
        _light.SetActive(false);
    }
}
