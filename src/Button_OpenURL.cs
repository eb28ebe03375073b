/*
 * Opens url through Application.OpenURL when the Button on the same GameObject is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button_OpenURL : MonoBehaviour {

    public string url;
    private Button _button;

    private void Awake()
    {
        _button = GetComponent<Button>();
        _button.onClick.AddListener(_OnClick);
    }

    private void _OnClick()
    {
        Application.OpenURL(url);
    }

}
