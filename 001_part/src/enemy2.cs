/*
 * Faces the object tagged "Cars" each frame and walks toward it at MoveSpeed units per second,
 * stopping once within MinDist.
 */
using UnityEngine;
using System;

[Serializable]
public class enemy2 : MonoBehaviour {
    public Transform Player;
    public int MoveSpeed;
    public int MaxDist;
    public int MinDist;

    public enemy2() {
    MoveSpeed = 4;
    MaxDist = 10;
    MinDist = 5;
    }
    public virtual void Start() {
        // Runs once, so the target is fixed to the first tagged object found.
        Player = GameObject.FindWithTag("Cars").transform;
    }

    public virtual void Update() {
        transform.LookAt(Player);
        if(!(Vector3.Distance(transform.position, Player.position) < MinDist)) {
            transform.position += transform.forward * MoveSpeed * Time.deltaTime;
        }
    }

    public virtual void Main() {
    }
}
