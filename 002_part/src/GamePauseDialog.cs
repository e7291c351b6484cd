/*
 * Draws a centred pause texture with Main Menu, Restart and Resume buttons, forwarding each click
 * to its event. Show and Hide only toggle isShown, which gates drawing. No button hides the
 * dialog, so closing it is left to the event subscribers.
 */
using UnityEngine;

public class GamePauseDialog
{
    private Texture2D dialog;

    private GUISkin Button_Restart;
    private GUISkin Button_MainMenu;
    private GUISkin Button_Resume;

    public bool isShown;

    public delegate void OnClickEvent();

    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;
    public event OnClickEvent Button_Resume_OnClick;

    private Rect rect;

    public GamePauseDialog()
    {
        dialog = (Texture2D)Resources.Load("_newGrafix/Dialogs/dia_pause", typeof(Texture2D));

        Button_Restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
        Button_MainMenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
        Button_Resume = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Resume", typeof(GUISkin));

        // Centres the scaled texture on the screen with no offset, unlike the game over dialog.
        rect = new Rect((Screen.width / 2) - Utils.getX(dialog.width) / 2, (Screen.height / 2) - Utils.getY(dialog.height)/2, Utils.getX(dialog.width), Utils.getY(dialog.height));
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
        if (isShown)
        {
            GUI.DrawTexture(rect, dialog);

            GUI.skin = Button_MainMenu;

            // The buttons sit in a row at scaled x 210, 340 and 465, y 240, each at 70% of its
            // skin's active background size.
            if (GUI.Button(new Rect(Utils.getX(210), Utils.getY(240), Utils.getX(Button_MainMenu.button.active.background.width) * 0.7f, Utils.getY(Button_MainMenu.button.active.background.height)* 0.7f), ""))
            {
                Button_MainMenu_OnClick();
            }

            GUI.skin = Button_Restart;

            if (GUI.Button(new Rect(Utils.getX(340), Utils.getY(240), Utils.getX(Button_Restart.button.active.background.width) * 0.7f, Utils.getY(Button_Restart.button.active.background.height)* 0.7f), ""))
            {
                Button_Restart_OnClick();
            }

            GUI.skin = Button_Resume;

            if (GUI.Button(new Rect(Utils.getX(465), Utils.getY(240), Utils.getX(Button_Resume.button.active.background.width) * 0.7f, Utils.getY(Button_Resume.button.active.background.height * 0.7f)), ""))
            {
                Button_Resume_OnClick();
            }
        }
    }

    #endregion
}
