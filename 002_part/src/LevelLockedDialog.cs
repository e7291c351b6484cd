/*
 * Shows a modal level-locked notice: a full-screen dimming texture, the dialog and a single OK
 * button that hides the dialog. It raises no events, so other code can only learn that it was
 * dismissed by reading isShown.
 */
using UnityEngine;

public class LevelLockedDialog
{
    private Texture2D dialog;
    private Texture2D bg_transparent;

    private GUISkin button_sure;

    public bool isShown;

    private Rect rect;

    public LevelLockedDialog()
    {
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Level_Locked", typeof(Texture2D));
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
        if (isShown)
        {
            // The full-screen texture is drawn first so that it lies behind the dialog and button.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            GUI.DrawTexture(rect, dialog);

            GUI.skin = button_sure;

            if (GUI.Button(new Rect(Utils.getX(325), Utils.getY(285), Utils.getX(button_sure.button.active.background.width), Utils.getY(button_sure.button.active.background.height)), ""))
            {
				// After this click the next OnGUI pass draws nothing.
				Hide();
                Debug.Log("HIDE");
            }
        }
    }

    #endregion
}
