/*
 * Shows a modal confirmation for unlocking a car over a dimmed screen. Its Yes and No buttons
 * raise UnlockCar_Yes_OnClick and UnlockCar_No_OnClick. Show and Hide toggle isShown. Neither
 * button hides the dialog, so each handler must call Hide to close it.
 */
using UnityEngine;

public class UnlockCarDialog
{
    private Texture2D dialog;
    private Texture2D bg_transparent;

    private GUISkin button_yes;
    private GUISkin button_no;

    public bool isShown;

    public delegate void OnClickEvent();

    public event OnClickEvent UnlockCar_Yes_OnClick;
    public event OnClickEvent UnlockCar_No_OnClick;

    private Rect rect;

    public UnlockCarDialog()
    {
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Unlock", typeof(Texture2D));
        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
        button_yes = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
        button_no = (GUISkin)Resources.Load("GUISkins/Game Play/Button_No", typeof(GUISkin));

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

            GUI.skin = button_yes;

            // Yes is drawn on the right at scaled x 410 and No on the left at 240, both at y 280.
            if (GUI.Button(new Rect(Utils.getX(410), Utils.getY(280), Utils.getX(button_yes.button.active.background.width), Utils.getY(button_yes.button.active.background.height)), ""))
            {
                UnlockCar_Yes_OnClick();
            }

            GUI.skin = button_no;

            if (GUI.Button(new Rect(Utils.getX(240), Utils.getY(280), Utils.getX(button_no.button.active.background.width), Utils.getY(button_no.button.active.background.height)), ""))
            {
                UnlockCar_No_OnClick();
            }
        }
    }

    #endregion
}
