/*
 * Shows an exit prompt as a plain object that its owner draws from its own OnGUI. Show and Hide
 * flip isShown, and OnGUI draws the centred dialog with Yes and No buttons that raise the matching
 * events. The constructor loads its texture and skins from Resources, so it must be built while a
 * Unity scene is running.
 */
using UnityEngine;

public class ConfirmationExitDialog
{
		public delegate void OnClickEvent ();

		private GUISkin button_yes, button_no;
		private Texture2D dialog;
		public bool isShown;
		private Rect rect;
		public event OnClickEvent Exit_Button_Yes_OnClick, Exit_Button_No_OnClick;

		public ConfirmationExitDialog ()
		{
				dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Exit", typeof(Texture2D));
				button_yes = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes", typeof(GUISkin));
				button_no = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_No", typeof(GUISkin));
				// Centred from the screen size at construction time; a later resolution change is
				// not followed.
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
						if (GUI.Button (new Rect (Utils.getX (240), Utils.getY (274), Utils.getX (button_yes.button.active.background.width), Utils.getY (button_yes.button.active.background.height)), string.Empty)) {
								// The event is raised directly, so it needs a subscriber before
								// the button can be clicked.
								Exit_Button_Yes_OnClick ();
						}
			
						GUI.skin = button_no;
						// Both buttons take their size from the Yes skin's active background.
						if (GUI.Button (new Rect (Utils.getX (430), Utils.getY (274), Utils.getX (button_yes.button.active.background.width), Utils.getY (button_yes.button.active.background.height)), string.Empty)) {
								Exit_Button_No_OnClick ();
						}
				}
		}
}
