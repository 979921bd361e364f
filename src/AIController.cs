/*
 * Steers the AI toward a target position. The TargetPos setter records how far the smoothed aim
 * point currentGoTo must travel, Update slides that point toward the target, and GetRotateY
 * reports the signed yaw toward it, while throttle and boost stay on. Nothing but the debug line
 * runs until Init creates the state machine, and OnDisable drops it again, so Init must follow
 * each re-enable.
 */
using UnityEngine;

public class AIController : MonoBehaviour, IController {

    private Vector3 targetPos;
    private Vector3 currentGoTo;

    float changeDelta;

    private bool isArriveTarget;
    /// <summary>
    /// 去往的目标位置
    /// </summary>
    public Vector3 TargetPos {
        get {
            return targetPos;
        }

        set {
            // A changed target sets changeDelta to the remaining distance, so Update covers it in
            // about 0.3 s. For example, a jump of 6 units moves currentGoTo at 6 / 0.3 = 20 units
            // per second.
            if ((targetPos - value).sqrMagnitude > 0) {
                changeDelta = (value - currentGoTo).magnitude;
            }

            this.targetPos = value;
        }
    }

    internal void OnEnemyChange(AGameRole target) {
        // An existing fight target is kept; the new enemy is taken only when none is set.
        if (!aiStateMachine.CurrentFightTarget) {
            aiStateMachine.CurrentFightTarget = target;
        }
    }

    private AIStateMachine aiStateMachine;

    private AGameRole role;

    private AGameRole Role {
        get {
            if (role == null) {
                role = GetComponent<AGameRole>();
            }
            return role;
        }
    }

    private void OnDisable() {
        aiStateMachine.CloseStateMachin();
        aiStateMachine = null;
    }

    public void Init() {
        aiStateMachine = new AIStateMachine(this);
    }
    void Update() {
        if (aiStateMachine != null) {
            aiStateMachine.Update(Time.deltaTime);

            currentGoTo = Vector3.MoveTowards(currentGoTo, TargetPos, changeDelta * Time.deltaTime / 0.3f);
        }

        Debug.DrawLine(transform.position, TargetPos, Color.red);
    }

    public float GetMoveHorizontal(Transform executor) {

        return 0;
    }

    public float GetMoveThrottle(Transform executor) {

        return 1;
    }

    public float GetMoveVertical(Transform executor) => 0;

    public float GetRotateX(Transform executor) => 0;

    public float GetRotateY(Transform executor) {//计算绝对偏移的角度

        // InverseTransformPoint measures from the executor's position to the aim point. The result
        // is signed degrees, the same convention ADirectionController uses for GetRotateY.
        Vector3 dir = executor.InverseTransformPoint(currentGoTo);
        var xzSharp = new Vector3(dir.x, 0, dir.z);
        float angle = Vector3.Angle(Vector3.forward, xzSharp);
        return Mathf.Sign(dir.x) * angle;
    }

    public float GetRotateZ(Transform executor) {
        return 0;
    }

    public bool UseBoost() {
        return true;
    }
}
