/*
 * Draws a help texture inside the public rect, with one OK button that raises button_k and leaves
 * the dialog shown. showed and notshow toggle isshow.
 */
using UnityEngine;

public class control_help  {

	private Texture2D help_dailog;
	private GUISkin button_helpok;
	public delegate void OnClickEvent();
	public event OnClickEvent button_k;
	public bool isshow;
	/// <summary>
	/// Nothing here assigns this rect, so it stays an all-zero Rect until a caller sets it.
	/// </summary>
	public Rect rect;
	public   control_help  (){
		
		help_dailog=(Texture2D)Resources.Load("Dialogs/help", typeof(Texture2D));
		
		button_helpok=(GUISkin)Resources.Load("GUISkins/Game Play/button_help_ok", typeof(GUISkin));
	}
	public void showed(){
		
		isshow=true;
	}
	
	public void notshow(){
		
		isshow=false;
	}
	
	public void OnGUI(){
		
		if(isshow==true){
		// Sets the GUI depth for the OnGUI call that invokes this method.
		GUI.depth=1;
		GUI.DrawTexture(rect,help_dailog);
		
		GUI.skin = button_helpok;
		
		if (GUI.Button(new Rect(Utils.getX(450), Utils.getY(305), Utils.getX(button_helpok.button.active.background.width), Utils.getY(button_helpok.button.active.background.height)), ""))
		{  
			button_k();
		}
		
			
		}
	}
	

}
