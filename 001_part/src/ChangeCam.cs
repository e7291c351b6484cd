/*
 * Toggles an aim mode with the right mouse button, moving this object's local position toward
 * aimPos or hipPos and capping the camera's field of view at ZoomFOV or FOV.
 */
using UnityEngine;
using System;

[Serializable]
public class ChangeCam : MonoBehaviour {
    public Camera mainCamera;
    public float zoomSpeed;
    public float FOV;
    public float ZoomFOV;
    bool aiming;
    public Vector3 hipPos;
    public Vector3 aimPos;
    Vector3 goodPos;

    public ChangeCam() {
        FOV = 60;
        ZoomFOV = 40;
    }
    public virtual void Awake() {
        // Starts at the hip position so Update has a target from the first frame.
        goodPos = hipPos;
    }

    public virtual void Update() {
        // Closes a share of the remaining distance each frame, about 17% at 60 fps.
        transform.localPosition = Vector3.Lerp(transform.localPosition, goodPos, Time.deltaTime * 10);
        if(Input.GetMouseButtonDown(1)) {
            if(aiming) {
                DeAim();
            } else if(!aiming) {
                Aim();
            }
        }
        if(aiming) {
            // The field of view rises by the target value per half second and is capped at it, so
            // a view already above the target snaps to it.
            mainCamera.camera.fieldOfView += ZoomFOV * Time.deltaTime / 0.5f;
            if(!(mainCamera.camera.fieldOfView <= ZoomFOV)) {
                mainCamera.camera.fieldOfView = ZoomFOV;
            }
        } else {
            mainCamera.camera.fieldOfView += FOV * Time.deltaTime / 0.5f;
            if(!(mainCamera.camera.fieldOfView <= FOV)) {
                mainCamera.camera.fieldOfView = FOV;
            }
        }
    }

    public virtual void Aim() {
        aiming = true;
        goodPos = aimPos;
        Debug.Log("Aiming");
    }

    public virtual void DeAim() {
        aiming = false;
        goodPos = hipPos;
        Debug.Log("De Aiming");
    }

    public virtual void Main() {
    }
}
