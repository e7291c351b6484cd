/*
 * Spins a coin and collects it on its first trigger contact. Collecting plays the grab animation
 * and sound, raises Coin_Tick with 1, then speeds the spin and shrinks the coin until it is
 * hidden. A Timer given through SetTimer hides the coin and its parent if it fires before pickup.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
		public delegate void OnClickEvent (int q);

		public event OnClickEvent Coin_Tick;
		private Timer coinDestroyTimer;
		public bool isDestroyMe;
		private int coinLaneType;
		private float rotationSpeed;
		private bool collided;
		public bool IsRotate;
		private AudioClip sound_coinGrab;

		void Start ()
		{
				isDestroyMe = false;
				rotationSpeed = 2.0f;
				collided = false;
				sound_coinGrab = (AudioClip)Resources.Load ("Sounds/CoinGrab", typeof(AudioClip));
				gameObject.AddComponent (typeof(AudioSource));
		}

		public void SetTimer (Timer time)
		{
				time.reset ();
				coinDestroyTimer = time;
		}

		public Timer GetTimer ()
		{
				return coinDestroyTimer;
		}

		public int GetLaneType ()
		{
				return coinLaneType;
		}

		public void SetLaneType (int t)
		{
				coinLaneType = t;
		}

		/// <summary>
		/// Only the first call has any effect. Speed 7 is what Update treats as the signal to start
		/// shrinking.
		/// </summary>
		public void SetCollided (bool v)
		{
				if (!IsCollided ()) {
						collided = v;
						rotationSpeed = 7.0f;
						if (v && PlayerPrefs.GetInt ("sound") == 1)
								audio.Play ();
				}
		}

		public bool IsCollided ()
		{
				return collided;
		}

		void Update ()
		{
				if (IsRotate)
						transform.Rotate (0, rotationSpeed, 0);

				// Each frame takes 0.009 off every axis, so a scale of 1 turns negative after
				// about 112 frames and the coin is hidden on the next frame.
				if (transform.localScale.x > 0 && rotationSpeed == 7f) {
						transform.localScale = new Vector3 (transform.localScale.x - 0.009f, transform.localScale.y - 0.009f, transform.localScale.z - 0.009f);
				} else if (transform.localScale.x < 0) {
						gameObject.SetActive (false);
				}

				// The implicit Unity object check skips this when no timer was set.
				if (!IsCollided () && (bool)coinDestroyTimer && coinDestroyTimer.Toggle ()) {
						isDestroyMe = true;
						gameObject.SetActive (false);
						transform.parent.gameObject.SetActive (false);
				}
		}

		void ToggleDestroy (int t)
		{
				isDestroyMe = true;
		}

		void OnTriggerEnter (Collider collider)
		{
				if (!IsCollided ()) {
						transform.parent.animation.Play ("CoinCollisionAnimation");
						audio.PlayOneShot (sound_coinGrab);
						Coin_Tick (1);
						SetCollided (true);
				}
		}
}
