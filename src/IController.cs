using UnityEngine;

/// <summary>
/// 控制器 玩家摇杆和AI都通过它给移动下指令
/// </summary>
public interface IController {

    /// <summary>
    /// Each query is given the transform of the car it drives.
    /// </summary>
    float GetMoveHorizontal(Transform executor);

    float GetMoveThrottle(Transform executor);

    float GetMoveVertical(Transform executor);

    float GetRotateX(Transform executor);

    float GetRotateY(Transform executor);

    float GetRotateZ(Transform executor);

    bool UseBoost();
}
