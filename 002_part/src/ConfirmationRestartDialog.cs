/*
 * Shows a restart prompt that works like the exit prompt. Its owner calls OnGUI each GUI pass, and
 * Show and Hide only set isShown. While shown, it draws the centred restart texture and raises
 * Restart_Button_Yes_OnClick or Restart_Button_No_OnClick when a button is pressed.
 */
using UnityEngine;

public class ConfirmationRestartDialog
{
		public delegate void OnClickEvent ();

		private GUISkin button_yes, button_no;
		private Texture2D dialog;
		public bool isShown;
		private Rect rect;
		public event OnClickEvent Restart_Button_Yes_OnClick, Restart_Button_No_OnClick;

		public ConfirmationRestartDialog ()
		{
				dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Restart", typeof(Texture2D));
				button_yes = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
				button_no = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_No", typeof(GUISkin));
				// Centred once from the screen size at construction, with its size scaled by
				// Utils.getX and getY.
				rect = new Rect ((Screen.width / 2) - Utils.getX (dialog.width) / 2, (Screen.height / 2) - Utils.getY (dialog.height) / 2, Utils.getX (dialog.width), Utils.getY (dialog.height));
		}

		public void Show ()
		{
				isShown = true;
		}

		public void Hide ()
		{
				isShown = false;
		}

		public void OnGUI ()
		{
				GUI.depth = 1;
				if (isShown) {
						GUI.DrawTexture (rect, dialog);
			
						GUI.skin = button_yes;
						if (GUI.Button (new Rect (Utils.getX (240), Utils.getY (280), Utils.getX (button_yes.button.active.background.width), Utils.getY (button_yes.button.active.background.height)), string.Empty)) {
								// Raised directly, so a handler must be attached before the dialog
								// is shown.
								Restart_Button_Yes_OnClick ();
						}
			
						GUI.skin = button_no;
						// The No button uses the Yes skin's size, so both buttons match.
						if (GUI.Button (new Rect (Utils.getX (420), Utils.getY (280), Utils.getX (button_yes.button.active.background.width), Utils.getY (button_yes.button.active.background.height)), string.Empty)) {
								Restart_Button_No_OnClick ();
						}
				}
		}
}
