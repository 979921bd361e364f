using UnityEngine;

/// <summary>
/// AI的状态机 有战斗目标时追击它 战斗时长到了就放弃目标
/// </summary>
public class AIStateMachine {

    private AIController controller;

    private AGameRole currentFightTarget;

    /// <summary>
    /// 本次战斗剩余的时长
    /// </summary>
    private float fightTimeLeft;

    public AIStateMachine(AIController controller) {
        this.controller = controller;
    }

    /// <summary>
    /// Setting a target starts a fight that lasts a random time between Min_FightTime and
    /// Max_FightTime seconds.
    /// </summary>
    public AGameRole CurrentFightTarget {
        get {
            return currentFightTarget;
        }

        set {
            currentFightTarget = value;
            fightTimeLeft = Random.Range(GameDefine.Min_FightTime, GameDefine.Max_FightTime);
        }
    }

    public void Update(float deltaTime) {
        if (currentFightTarget) {
            fightTimeLeft -= deltaTime;
            if (fightTimeLeft <= 0) {
                currentFightTarget = null;
                return;
            }
            controller.TargetPos = currentFightTarget.transform.position;
        }
    }

    public void CloseStateMachin() {
        currentFightTarget = null;
    }
}
