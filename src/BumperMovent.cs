/*
 * Moves a bumper car by setting its Rigidbody rotation and position directly, not through forces.
 * Each step adds the yaw order to the current Euler angles and advances the car along its forward
 * direction flattened onto the ground.
 */
using UnityEngine;

/// <summary>
/// 碰碰车的控制
/// </summary>
public class BumperMovent : AMovement {
    internal override Vector3 TurnOrder {
        get {
            if (controller == null) {
                return Vector3.zero;
            }
            return Vector3.up * controller.GetRotateY(transform);
        }
    }

    internal override Vector3 MoveOrder {
        get {
            if (controller == null) {
                return Vector3.zero;
            }
            return Vector3.forward * controller.GetMoveThrottle(transform);
        }
    }

    internal override Vector3 GetTurnAccelerate() {
        return Vector3.zero;
    }

    internal override void Init() {
    }

    internal override void UpdateTurn(float deltaTime) {
        // GetRotateY returns signed degrees, so the whole yaw toward the target is applied in one
        // step, and deltaTime is ignored.
        var q = Quaternion.Euler(Rigidbody.rotation.eulerAngles + TurnOrder);
        Rigidbody.MoveRotation(q);
    }

    internal override void UpdateVelocity(float deltaTime) {
        // Drives at 4.5 units per second times the throttle. Then adds the Rigidbody's own
        // velocity for the same step and applies both through MovePosition.
        Vector3 goTowards =new Vector3(transform.forward.x,0,transform.forward.z).normalized * deltaTime * 4.5f * MoveOrder.z;
        Vector3 newPosition = Rigidbody.position + goTowards;
        newPosition += Rigidbody.velocity * deltaTime;
        Rigidbody.MovePosition(newPosition);
    }
}
