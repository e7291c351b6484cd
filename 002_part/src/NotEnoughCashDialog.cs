/*
 * Shows a modal not-enough-cash notice over a dimmed screen, with one OK button that closes it and
 * then raises NoCash_Button_Ok_OnClick. Show and Hide toggle isShown, which gates all drawing.
 */
using UnityEngine;

public class NotEnoughCashDialog
{
    private Texture2D dialog;
    private Texture2D bg_transparent;

    private GUISkin button_sure;

    public bool isShown;

    public delegate void OnClickEvent();

    public event OnClickEvent NoCash_Button_Ok_OnClick;

    private Rect rect;

    public NotEnoughCashDialog()
    {
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Cash", typeof(Texture2D));
        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
        button_sure = (GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Ok", typeof(GUISkin));

        rect = new Rect((Screen.width / 2) - Utils.getX(dialog.width) / 2, (Screen.height / 2) - Utils.getY(dialog.height) / 2, Utils.getX(dialog.width), Utils.getY(dialog.height));
    }

    public void Show()
    {
        isShown = true;
    }

    public void Hide()
    {
        isShown = false;
    }

    #region IGUIRENDERABLE implementation

    public void OnGUI()
    {
        if(isShown)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            GUI.DrawTexture(rect, dialog);

            GUI.skin = button_sure;

            // Centres the button horizontally by subtracting half its scaled width from half the
            // screen width.
            if (GUI.Button(new Rect((Screen.width / 2) - Utils.getX(button_sure.button.active.background.width) / 2, Utils.getY(280), Utils.getX(button_sure.button.active.background.width), Utils.getY(button_sure.button.active.background.height)), ""))
            {
                // Hide runs before the event, so a handler sees isShown already false, and a
                // handler that calls Show reopens the dialog.
                Hide();
                NoCash_Button_Ok_OnClick();
            }
        }
    }

    #endregion
}
