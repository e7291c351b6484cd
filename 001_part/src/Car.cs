/*
 * Drives a wheeled vehicle from player input each frame: the vertical axis becomes motor torque on
 * colliders 2 and 3, the horizontal axis steers colliders 0 and 1, and holding space brakes all
 * four wheels and cuts the motor. The visible wheel transforms are then turned to match the
 * colliders' steer angles and spun by their rpm. Both arrays need at least four entries, in
 * matching order.
 */
using UnityEngine;
using System;

[Serializable]
public class Car : MonoBehaviour {
    public Transform[] wheelColliders;
    public Transform[] wheels;
    public float enginePower;
    public float power;
    public float brake;
    public float steer;
    public float maxSteer;

    public Car() {
        enginePower = 150f;
        maxSteer = 20f;
    }
    public virtual void Start() {
        // This value is replaced on each Update, which sets the centre of mass to (0, -1, 0).
        rigidbody.centerOfMass = new Vector3(0, 2, 0);
    }

    public virtual void f1() {
    }

    public virtual void Update() {
        rigidbody.centerOfMass = new Vector3(0, -1, 0);
        // With full throttle and 0.02 s physics steps: 1 × 150 × 0.02 × 115 = 345.
        power = Input.GetAxis("Vertical") * enginePower * Time.fixedDeltaTime * 115f;
        // With full deflection and maxSteer 20, steer ranges from -20 to 20 degrees.
        steer = Input.GetAxis("Horizontal") * maxSteer;
        if(Input.GetKey("space")) {
            // Brake torque scales with the body's mass, for example mass 1000 gives 100.
            brake = (rigidbody.mass * 0.1f);
        } else {
            brake = 0;
        }
        GetCollider(0).steerAngle = steer;
        GetCollider(1).steerAngle = steer;
        // Braking and driving never overlap, so any brake value zeroes the motor torque on the
        // driven rear pair.
        if(brake <= 0) {
            GetCollider(0).brakeTorque = 0;
            GetCollider(1).brakeTorque = 0;
            GetCollider(2).brakeTorque = 0;
            GetCollider(3).brakeTorque = 0;
            GetCollider(2).motorTorque = power;
            GetCollider(3).motorTorque = power;
        } else {
            GetCollider(0).brakeTorque = brake;
            GetCollider(1).brakeTorque = brake;
            GetCollider(2).brakeTorque = brake;
            GetCollider(3).brakeTorque = brake;
            GetCollider(2).motorTorque = 0;
            GetCollider(3).motorTorque = 0;
        }
        wheels[0].transform.localEulerAngles = new Vector3(0, GetCollider(0).steerAngle, 0);
        wheels[1].transform.localEulerAngles = new Vector3(0, GetCollider(1).steerAngle, 0);
        // An rpm of 1 is 360 degrees per 60 seconds, so rpm × 6 gives degrees per second, scaled
        // here by the frame time.
        wheels[0].transform.Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
        wheels[1].transform.Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
        wheels[2].transform.Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
        wheels[3].transform.Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
    }

    public virtual WheelCollider GetCollider(int n) {
        // Looks up the WheelCollider component on the n-th entry on every call, with no caching.
        return (WheelCollider)wheelColliders[n].gameObject.GetComponent(typeof(WheelCollider));
    }

    public virtual void Main() {
    }
}
