/*
 * Shows a modal rating prompt over a dimmed screen, with a Sure button and a Not Now button. The
 * Not Now button raises RateUs_Button_Later_OnClick. Show and Hide toggle isShown, and neither
 * button hides the dialog, so subscribers decide whether it closes.
 */
using UnityEngine;

public class RateUsDialog
{
    private Texture2D dialog;
    private Texture2D bg_transparent;

    private GUISkin button_sure;
    private GUISkin button_notNow;

    public bool isShown;

    public delegate void OnClickEvent();

    public event OnClickEvent RateUs_Button_Sure_OnClick;
    public event OnClickEvent RateUs_Button_Later_OnClick;

    private Rect rect;

    public RateUsDialog()
    {
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D));
        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

        button_sure = (GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
        button_notNow = (GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));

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
            // The dimming texture covers the whole screen and is drawn before the dialog so that
            // it stays behind it.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            GUI.DrawTexture(rect, dialog);

            GUI.skin = button_sure;

            // Sure sits at scaled x 230 and Not Now at 420, both at y 290 and at full background
            // size.
            if (GUI.Button(new Rect(Utils.getX(230), Utils.getY(290), Utils.getX(button_sure.button.active.background.width), Utils.getY(button_sure.button.active.background.height)), ""))
            {
                RateUs_Button_Sure_OnClick();
            }

            GUI.skin = button_notNow;

            if (GUI.Button(new Rect(Utils.getX(420), Utils.getY(290), Utils.getX(button_notNow.button.active.background.width), Utils.getY(button_notNow.button.active.background.height)), ""))
            {
                RateUs_Button_Later_OnClick();
            }
        }
    }

    #endregion
}
