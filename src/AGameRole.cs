using UnityEngine;

/// <summary>
/// 每辆车的角色 把控制器 移动和AI连在一起
/// </summary>
public class AGameRole : MonoBehaviour {

    private AMovement movement;

    private AIController aiController;

    void Start() {
        movement = GetComponent<AMovement>();
        aiController = GetComponent<AIController>();

        movement.controller = GetComponent<IController>();
        movement.InitMovement();
        if (aiController != null) {
            aiController.Init();
        }
    }

    /// <summary>
    /// UpdateMovement steps by Time.fixedDeltaTime, so it runs here to match physics.
    /// </summary>
    void FixedUpdate() {
        movement.UpdateMovement();
    }

    /// <summary>
    /// The car that bumped an AI car becomes its enemy.
    /// </summary>
    void OnCollisionEnter(Collision collision) {
        var other = collision.gameObject.GetComponent<AGameRole>();
        if (other != null && aiController != null) {
            aiController.OnEnemyChange(other);
        }
    }
}
