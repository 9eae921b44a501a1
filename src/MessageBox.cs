/*
 * Shows a titled message and stores a callback. On_Ok runs the callback but leaves the box open;
 * only On_Close hides it.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{
    public UILabel Lbl_MainMessage;
    public UILabel Title;
    System.Action Hander;

    public void MessageShow(string Title,string Lbl_MainMessage, System.Action Hander)
    {
        gameObject.SetActive(true);
        this.Lbl_MainMessage.text = Lbl_MainMessage;
        this.Title.text = Title;
        this.Hander = Hander;
    }

    public void On_Ok() {
        if (Hander != null)
        {
            Hander();
        }
    }

    public void On_Close() {
        gameObject.SetActive(false);
    }
}
