/*
 * Moves a bullet by hand each frame and raycasts along only the segment it just travelled, so a
 * fast bullet cannot skip past thin colliders. Damage is rolled once in Start and scaled by the
 * distance to whatever lies along the initial aim line. On a hit the bullet sends ApplyDamage
 * upward and pushes any rigidbody. It then spawns a hole and an impact effect, and destroys
 * itself.
 */
using UnityEngine;
	 
public class RealBullet : MonoBehaviour {
		 
	public GameObject bulletHole;
	public GameObject hitEffect;
	public int minDamage = 20;
	public int maxDamage = 25;
	public float force = 4.0f;
	public float muzzleVelocity = 600.0f;
	public float minRange = 50;
	public float maxRange = 500;
	public LayerMask layersToAffect;
	public GameObject posObject;

	private Vector3 travelVelocity;
	private Vector3 newPos;
	private Vector3 oldPos;
	private bool hasHit;

	float distance;
	Vector3 dir;
	float dist;
	int finalDmg;
	float damageRangeFactor;
	float percDmgRed;

	// Use this for initialization
	void Start () {	
		newPos = transform.position;
		oldPos = newPos;
		travelVelocity = transform.forward * muzzleVelocity;
		CalculateDamage();
	}

	// Update is called once per frame
	void Update () {
		if(hasHit)
			return;
		// The step is velocity plus one unit per second along forward; dir is then normalized, so
		// OnHit can cast a ray of length dist.
		newPos += (travelVelocity + transform.forward) * Time.deltaTime;
		dir = newPos - oldPos;
		dist = dir.magnitude;
		if (dist > 0) {
			dir /= dist;
			OnHit();
		}

		oldPos = transform.position;
		transform.position = newPos;
	}

	void OnHit () {
		RaycastHit hit;
		// The ray runs from the last position toward the new one, so only what lies in this
		// frame's path can be hit.
		if (Physics.Raycast (oldPos, dir, out hit, dist, layersToAffect.value)) {
			newPos = hit.point;
			
			if(hit.collider)
				hit.collider.SendMessageUpwards("ApplyDamage",finalDmg * damageRangeFactor, SendMessageOptions.DontRequireReceiver);
			if(hit.collider.rigidbody)
				hit.collider.rigidbody.AddForce(transform.forward * force/hit.rigidbody.mass,ForceMode.Impulse);

			// The hole is placed 0.024 to 0.025 units off the surface along the normal and faces
			// away from it.
			GameObject go = Instantiate(bulletHole,
				hit.point + hit.normal * Random.Range(0.024f, 0.025f),
					Quaternion.LookRotation(hit.normal)) as GameObject;
			Instantiate(hitEffect, hit.point + hit.normal * 0.1f, Quaternion.LookRotation(hit.normal));

			// Parenting the hole to a moving or animated target makes it follow that object.
			if (hit.collider.rigidbody || (hit.collider.animation && hit.collider.animation.isPlaying))
			{
				go.transform.parent = hit.collider.transform;
			}
			hasHit = true;
			// Detaching first keeps any child objects in the scene after the bullet is destroyed.
			transform.DetachChildren();
			Destroy(gameObject);
		}
	}

	void CalculateDamage () {
		// The integer Range excludes the upper bound, so the defaults give 20 to 24.
		finalDmg = Random.Range(minDamage, maxDamage);

		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.forward, out hit, maxRange, layersToAffect.value))
		{
			distance = Vector3.Distance(transform.position, hit.point);
			// Example with the defaults: a hit at distance 275 gives (275 - 50) / 450 = 0.5, so
			// the factor is 0.5. Below 50 the factor is 1, and with no hit within maxRange it
			// keeps its current value.
			percDmgRed = ((float)(distance - minRange))/(maxRange - minRange);
			damageRangeFactor = Mathf.Clamp01(damageRangeFactor);
			if(distance - minRange > 0 && distance < maxRange) {
				damageRangeFactor = 1.0f - percDmgRed;
			}
			else if(distance - minRange < 0) {
				damageRangeFactor = 1.0f;
			}
			else if (distance > maxRange) {
				damageRangeFactor = 0.0f;
			}
		}
	}
}
