/*
 * Draws an end-of-level dialog whose background is picked by a crash code, reveals up to three
 * stars half a second apart on non-crash endings, and raises events for its Main Menu, Restart and
 * Next buttons. Show resets the star timer and counters, Update advances the reveal and fires
 * Audio_Star, and OnGUI draws whatever stars Update has reached. Update and OnGUI both expect a
 * host to call them each frame, and OnGUI must be called from within a Unity OnGUI pass because it
 * uses immediate-mode GUI calls.
 */
using UnityEngine;

public class GameOverDialog
{
    private Texture2D dialog;
    private Texture2D caption;
    private Texture2D[] stars;
    private Texture2D star;

    private GUISkin Button_Restart;
    private GUISkin Button_MainMenu;
    private GUISkin Button_Next;

    public bool isShown;

    /// <summary>
    /// True for crash codes 0 and 2; it hides the stars and the Next button and stops the star
    /// animation.
    /// </summary>
    private bool isGameOverWithCrash;
    /// <summary>
    /// Number of stars earned; Update plays Audio_Star only while starGainedCounter is below this.
    /// </summary>
    private float starGained;

    private float starGainedCounter;

    public delegate void OnClickEvent();

    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;
    public event OnClickEvent Button_Next_OnClick;
    public event OnClickEvent Audio_Star;

    private Rect rect;

    private Texture2D animation;

    /// <summary>
    /// Time.time of the last star step; Update waits until 0.5 s have passed since this value.
    /// </summary>
    private float starTimer;

    /// <summary>
    /// Index of the highest star drawn so far; Show sets it to -1, which means no star is visible
    /// yet.
    /// </summary>
    private float starsCounter;

    public GameOverDialog()
    {
        dialog = (Texture2D)Resources.Load("Game Over/gameover dialog", typeof(Texture2D));
        star = (Texture2D)Resources.Load("Game Over/texture_star2", typeof(Texture2D));

        Button_Restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
        Button_MainMenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
        Button_Next = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Next", typeof(GUISkin));

        // Centres the scaled texture, moves it up 20 and makes it 50 taller. Show swaps the
        // texture later but never recomputes this rect, so every background is drawn into these
        // bounds.
        rect = new Rect((Screen.width / 2) - Utils.getX(dialog.width) / 2, (Screen.height / 2) - Utils.getY(dialog.height) / 2 - 20, Utils.getX(dialog.width), Utils.getY(dialog.height) + 50);

        Button_Next.label.fontSize = (int)Utils.getX(38);
        Button_Restart.label.fontSize =(int)Utils.getX(22);
 
        stars = new Texture2D[3];

    }

    /// <summary>
    /// Codes 0, 1 and 2 select the game over, level complete and time up backgrounds. Any other
    /// code keeps the previous texture and counts as a non-crash ending.
    /// </summary>
    public void Show(int crash, int stars)
    {
        isShown = true;

        if (crash == 0 || crash == 2)
        {
           isGameOverWithCrash = true;
        }
        else
        {
            isGameOverWithCrash = false;
        }
        
        starGained = stars;
        starGainedCounter = 0;

        if (crash == 0)
        {        
            dialog = (Texture2D)Resources.Load("Game Over/gameover dialog", typeof(Texture2D));
		}
		else if (crash == 1) {
			dialog = (Texture2D)Resources.Load ("Game Over/gamecomplete dialog", typeof(Texture2D));
		}
		else if(crash == 2){
			dialog = (Texture2D)Resources.Load("Game Over/timeup dialog", typeof(Texture2D));

		}
        starTimer = Time.time;

        starsCounter = -1;
    }

    public void Hide()
    {
        isShown = false;
    }

    private void ShowStars(int st)
    {
        int s;
        for (s = 0; s < st; s++)
        {
        }
        for (; s < 3; s++)
        {
        }
    }

    #region IGUIRENDERABLE implementation

    public void Update()
    {

        // Trace for Show(1, 2): at 0.5 s starsCounter becomes 0 and a sound plays (0 < 2). At 1.0
        // s it becomes 1 and another sound plays. At 1.5 s it becomes 2 with no sound (2 < 2
        // fails), and the starsCounter < 2 test then stops the steps. All three stars end up
        // drawn, and only the number of sounds follows starGained.
        if (!isGameOverWithCrash && Time.time - starTimer >= 0.5f && starsCounter < 2)
        {
            starTimer = Time.time;

            starsCounter++;

            if (starGainedCounter < starGained)
            {
                Audio_Star.Invoke();
            }

            starGainedCounter++;
        }
    }

    public void OnGUI()
    {
        if(isShown)
        {
            GUI.DrawTexture(rect, dialog);

            float starsWidth = Utils.getX(250);

            if (!isGameOverWithCrash)
            {
                for (int k = 0; k < 3; k++)
                {
                    starsWidth += Utils.getX(100);
                }

                starsWidth = Utils.getX(250);

                // Stars start at scaled x 250 and y 150 and step 100 to the right. Only indices up
                // to starsCounter are drawn.
                for (int k = 0; k < 3; k++)
                {
                    if (k <= starsCounter)
                    {
                        GUI.DrawTexture(new Rect(starsWidth, Utils.getY(150), Utils.getX(star.width), Utils.getY(star.height)), star);
                        starsWidth += Utils.getX(100);
                    }
                }

                GUI.skin = Button_Next;
            }

            GUI.skin = Button_MainMenu;

            // Each button is sized to 80% of its skin's active background texture before scaling.
            if (GUI.Button(new Rect(Utils.getX(180), Utils.getY(250), Utils.getX(Button_MainMenu.button.active.background.width * 0.8f), Utils.getY(Button_MainMenu.button.active.background.height * 0.8f)), ""))
            {
                Button_MainMenu_OnClick();
            }

            float cuff_s;

            // Restart sits at 490 when Next is absent, taking Next's slot, and at 340 when Next is
            // drawn at 500.
            if (isGameOverWithCrash)
            {
                cuff_s = Utils.getX(490);
            }
            else
            {
                cuff_s = Utils.getX(340);

                // Application.loadedLevel is the build index of the loaded scene; Next is offered
                // only below index 8.
                if (Application.loadedLevel < 8)
                {
                    GUI.skin = Button_Next;

                    if (GUI.Button(new Rect(Utils.getX(500), Utils.getY(250), Utils.getX(Button_Next.button.active.background.width * 0.8f), Utils.getY(Button_Next.button.active.background.height * 0.8f)), ""))
                    {
                        Button_Next_OnClick();
                    }
                }
                else
                {
                    cuff_s = Utils.getX(490);
                }
            }
            GUI.skin = Button_Restart;

            if (GUI.Button(new Rect(cuff_s, Utils.getY(250), Utils.getX(Button_Restart.button.active.background.width * 0.8f), Utils.getY(Button_Restart.button.active.background.height * 0.8f)), ""))
            {
                Button_Restart_OnClick();
            }
        }
    }

    #endregion
}
