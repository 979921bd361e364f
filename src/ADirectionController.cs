/*
 * Converts two world-space directions, which a subclass writes into the protected fields each
 * frame, into the executor-local axis values that IController asks for. Move values are the local
 * x and y of the move direction. Turn values are the angles between a local reference axis and the
 * turn direction flattened onto one plane. A zero turn direction yields 0 on every rotate axis.
 */
using UnityEngine;

public abstract class ADirectionController : MonoBehaviour, IController {


    protected Vector3 turnOrder_WorldDirection = Vector3.zero;

    protected Vector3 moveOrder_WorldDirection = Vector3.zero;

    internal bool boosting;

    public float GetMoveHorizontal(Transform executor) {
        var dir = executor.InverseTransformDirection(moveOrder_WorldDirection);
        return dir.x;
    }

    public float GetMoveThrottle(Transform executor) {
        return 1;
    }

    public float GetMoveVertical(Transform executor) {
        var dir = executor.InverseTransformDirection(moveOrder_WorldDirection);
        return dir.y;
    }

    /// <summary>
    /// Divides by 90, so a target straight above in local space (0,1,0) gives 90 / 90 = 1, and one
    /// straight behind gives 180 / 90 = 2. Mathf.Sign(0) is 1, so a zero y counts as positive.
    /// </summary>
    public float GetRotateX(Transform executor) {
        if (turnOrder_WorldDirection.sqrMagnitude > 0) {
            var dir = executor.InverseTransformDirection(turnOrder_WorldDirection);
            var yzSharp = new Vector3(0, dir.y, dir.z);
            float angle = Vector3.Angle(Vector3.forward, yzSharp);
            return Mathf.Sign(dir.y) * angle / 90;
        }
        return 0;
    }

    public float GetRotateY(Transform executor) {
        if (turnOrder_WorldDirection.sqrMagnitude > 0) {
            var dir = executor.InverseTransformDirection(turnOrder_WorldDirection);
            var xzSharp = new Vector3(dir.x, 0, dir.z);
            float angle = Vector3.Angle(Vector3.forward, xzSharp);
            // Unlike X and Z, GetRotateY returns raw signed degrees from 0 to 180. BumperMovent
            // adds these directly, so a target 90° to the right gives 90.
            return Mathf.Sign(dir.x) * angle;
        }
        return 0;
    }

    public float GetRotateZ(Transform executor) {
        if (turnOrder_WorldDirection.sqrMagnitude > 0) {
            var dir = executor.InverseTransformDirection(turnOrder_WorldDirection);
            var xySharp = new Vector3(dir.x, dir.y, 0);
            float angle = Vector3.Angle(Vector3.up, xySharp);
            return Mathf.Sign(dir.x) * angle / 90;
        }
        return 0;
    }

    public bool UseBoost() {
        return boosting;
    }
}
