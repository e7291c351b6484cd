/*
 * Checks for parking each frame while play is running by casting a 20-unit ray along the object's
 * local down axis. A hit on a collider named "Parking" hides the arrow child and sets
 * startDetection. OnGUI then drains a bar, and when the bar is empty it sends SetGameOverWithCrash
 * with 1 to the object tagged "GamePlay". Any miss or other hit refills the bar, so the car must
 * stay on the spot for the whole countdown.
 */
using UnityEngine;

public class Detection : MonoBehaviour
{
		public bool startDetection;
		public float start;
		private Texture2D loading1, loading2;
		private Rect rect1;
		public Transform arrow;
		private RaycastHit hit;
		int layerMask = 1 << 3;

		// Use this for initialization
		void Start ()
		{
				arrow = transform.FindChild ("arrow_new");
				startDetection = false;
				start = Time.time;
				loading1 = (Texture2D)Resources.Load ("GamePlay/loading1", typeof(Texture2D));
				loading2 = (Texture2D)Resources.Load ("GamePlay/loading2", typeof(Texture2D));
				rect1 = new Rect (Screen.width / 2 - Utils.getX (116) / 2, Utils.getY (100), Utils.getX (116), Utils.getY (20));
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (!GamePlayScript.isCrashed && !GamePlayScript.isGameOver && !GamePlayScript.isGamePaused) {
						Vector3 direction = transform.TransformDirection (Vector3.up);

						// Cleared on every pass so only the latest raycast decides; a hit on
						// anything else, or no hit, restores the full width.
						startDetection = false;
						if (Physics.Raycast (transform.position, -direction, out hit, 20f)) {
								if (hit.collider.name == "Parking" && !GamePlayScript.isCrashed && !GamePlayScript.isGameOver) {
										Debug.DrawLine (transform.position, hit.point);
										arrow.transform.gameObject.SetActive (false);
										startDetection = true;
								} else {
										startDetection = false;
										start = Time.time;
										rect1.width = Utils.getX (116);
								}
						} else if (hit.collider == null && !startDetection) {
								start = Time.time;
								rect1.width = Utils.getX (116);
								startDetection = false;
						} else {
								start = Time.time;
								rect1.width = Utils.getX (116);
								startDetection = false;
						}
				}
		}

		void OnGUI ()
		{

				if (startDetection && !GamePlayScript.isCrashed && !GamePlayScript.isGameOver && !GamePlayScript.isGamePaused) {
						if (rect1.width > 0) {
								// Takes getX(0.4) off per OnGUI call, and Unity can call OnGUI
								// more than once per frame. At a scale of 1, the 116-pixel bar
								// empties after 290 calls.
								rect1.width = rect1.width - Utils.getX (0.4f);
								GUI.DrawTexture (new Rect (Screen.width / 2 - Utils.getX (116) / 2, Utils.getY (100), Utils.getX (116), Utils.getY (20)), loading1);
								// The texture coordinates shrink with the width, so loading2 is
								// cropped rather than squashed.
								GUI.DrawTextureWithTexCoords (rect1, loading2, new Rect (0, 0, rect1.width / Utils.getX (116), 1));
						} else {
								startDetection = false;
								GameObject G = GameObject.FindGameObjectWithTag ("GamePlay");
								G.SendMessage ("SetGameOverWithCrash", 1);
						}
				}
		}
}
