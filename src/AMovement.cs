/*
 * Holds the shared velocity rules for a Rigidbody mover driven by an IController: per-axis limits
 * for forward and backward motion, acceleration that fades near the limit, and braking when the
 * local velocity is past its limit or points against it. Subclasses supply the turn and move
 * orders and decide how UpdateTurn and UpdateVelocity apply them. GetAllLocalVelocityChange merges
 * Accelerate and Decelerate into one local change per axis, and InitMovement zeroes both
 * velocities before calling the subclass Init.
 */
using System;
using UnityEngine;

/// <summary>
/// 异物飞行器 或者是AI控制的飞行物 对AI的行为约束 速度约束 角度变化约束 都在这个类里
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public abstract class AMovement : MonoBehaviour {

    internal IController controller;

    protected Rigidbody mRigidbody;

    /// <summary>
    /// 配置的角度方向
    /// </summary>
    internal abstract Vector3 TurnOrder { get; }

    internal abstract void UpdateTurn(float deltaTime);
    internal abstract Vector3 GetTurnAccelerate();

    /// <summary>
    /// 配置的速度方向
    /// </summary>
    internal abstract Vector3 MoveOrder { get; }

    internal abstract void UpdateVelocity(float deltaTime);

    internal abstract void Init();

    // 方向约束
    [Serializable]
    public class Direction {
        public float xDown;
        public float xUp;
        public float yUp;
        public float yDown;
        public float zUp = 10;
        public float zDown = 10;

        public Direction(float xUp, float xDown, float yUp, float yDown, float zUp, float zDown) {
            this.zUp = zUp;
            this.zDown = zDown;
            this.xDown = xDown;
            this.xUp = xUp;
            this.yUp = yUp;
            this.yDown = yDown;
        }

        /// <summary>
        /// Reads six entries in the order xUp, xDown, yUp, yDown, zUp, zDown; a shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Direction(float[] points) {
            this.xUp = points[0];
            this.xDown = points[1];
            this.yUp = points[2];
            this.yDown = points[3];
            this.zUp = points[4];
            this.zDown = points[5];
        }
    }

    /// <summary>
    /// The defaults limit only z, to 20 forward and 10 backward. On x and y the rate is 0, so
    /// Decelerate removes any velocity there.
    /// </summary>
    public Direction maxVelocity = new Direction(0, 0, 0, 0, 20, 10);

    public Direction accelerate = new Direction(0, 0, 0, 0, 10, 5);

    public Direction decelerate = new Direction(10, 10, 10, 10, 1, 1);

    /// <summary>
    /// 限制角速度
    /// </summary>
    public Direction maxTurnAngularVelocity = new Direction(0, 0, 90, 90, 0, 0);

    internal Rigidbody Rigidbody {
        get {
            if (mRigidbody == null) {
                mRigidbody = GetComponent<Rigidbody>();
            }
            return mRigidbody;
        }
    }

    /// <summary>
    /// 刚体的速度
    /// </summary>
    public Vector3 Velocity {
        get {
            return Rigidbody.velocity;
        }
    }

    public Vector3 TurnVelocity {
        get {
            return Rigidbody.angularVelocity;
        }
    }

    /// <summary>
    /// 相对角色的局部坐标系
    /// </summary>
    public Vector3 LocalVelocity {
        get {
            return transform.InverseTransformDirection(Velocity);
        }
    }

    /// <summary>
    /// Picks the limit by the sign of MoveOrder on each axis and negates the Down value; an axis
    /// with no order gets 0. For example, MoveOrder (0,0,1) gives (0,0,20) with the defaults.
    /// </summary>
    public Vector3 MaxLocalVelocity {
        get {
            var localOrder = MoveOrder;
            return new Vector3(localOrder.x > 0f ? maxVelocity.xUp : localOrder.x < 0f ? -maxVelocity.xDown : 0f,
                               localOrder.y > 0f ? maxVelocity.yUp : localOrder.y < 0f ? -maxVelocity.yDown : 0f,
                               localOrder.z > 0f ? maxVelocity.zUp : localOrder.z < 0f ? -maxVelocity.zDown : 0f);
        }
    }

    /// <summary>
    /// 各速度分量与最大值的相对比
    /// </summary>
    protected Vector3 VelocityRate {
        // Keeps the sign of the velocity. For example, v.z = 10 with zUp 20 gives 0.5, and v.z =
        // -5 with zDown 10 gives -0.5. An axis with a 0 limit gives 0, so Decelerate takes away
        // its whole velocity.
        get {
            float xRate = 0;
            float yRate = 0;
            float zRate = 0;
            Vector3 v = LocalVelocity;
            if (v.x > 0 && maxVelocity.xUp != 0) {
                xRate = v.x / maxVelocity.xUp;
            } else if (v.x < 0 && maxVelocity.xDown != 0) {
                xRate = v.x / maxVelocity.xDown;
            }
            if (v.y > 0 && maxVelocity.yUp != 0) {
                yRate = v.y / maxVelocity.yUp;
            } else if (v.y < 0 && maxVelocity.yDown != 0) {
                yRate = v.y / maxVelocity.yDown;
            }
            if (v.z > 0 && maxVelocity.zUp != 0) {
                zRate = v.z / maxVelocity.zUp;
            } else if (v.z < 0 && maxVelocity.zDown != 0) {
                zRate = v.z / maxVelocity.zDown;
            }
            return new Vector3(xRate, yRate, zRate);
        }
    }

    /// <summary>
    /// 加速度分量
    /// </summary>
    protected virtual Vector3 Accelerate {
        // The sign of MoveOrder picks accelerate.Up or minus accelerate.Down. When the velocity
        // already points the same way, the value is scaled by 1 minus the clamped rate. For
        // example, zUp 10 at v.z 10 of a 20 limit gives 10 × 0.5 = 5, and at or past the limit it
        // gives 0. Against the velocity, the full value applies.
        get {
            Vector3 rate = VelocityRate;//速度比率

            Vector3 v = LocalVelocity;//当前速度
            float xA = 0;
            float yA = 0;
            float zA = 0;
            if (MoveOrder.x > 0) {
                xA = accelerate.xUp;
            } else if (MoveOrder.x < 0) {
                xA = -accelerate.xDown;
            }

            if (v.x * xA > 0) {//同方向
                xA *= 1 - Mathf.Max(Mathf.Min(Mathf.Abs(rate.x), 1), 0);//接近最大速度时加速度减小 因为速度改变是个渐变过程
            }

            if (MoveOrder.y > 0) {
                yA = accelerate.yUp;
            } else if (MoveOrder.y < 0) {
                yA = -accelerate.yDown;
            }

            if (v.y * yA > 0) {//同方向
                yA *= 1 - Mathf.Max(Mathf.Min(Mathf.Abs(rate.y), 1), 0);//接近最大速度时加速度减小 因为速度改变是个渐变过程
            }

            if (MoveOrder.z > 0) {
                zA = accelerate.zUp;
            } else if (MoveOrder.z < 0) {
                zA = -accelerate.zDown;
            }

            if (v.z * zA > 0) {//同方向
                zA *= 1 - Mathf.Max(Mathf.Min(Mathf.Abs(rate.z), 1), 0);//接近最大速度时加速度减小 因为速度改变是个渐变过程
            }
            return new Vector3(xA, yA, zA);
        }
    }
    /// <summary>
    /// 减速度分量
    /// </summary>
    protected virtual Vector3 Decelerate {
        get {
            Vector3 rate = VelocityRate;//速度比率
            float xA = 0;
            float yA = 0;
            float zA = 0;

            Vector3 v = LocalVelocity;//当前速度
            Vector3 vMax = MaxLocalVelocity;//最大速度

            // The product is positive only when v lies past vMax on the far side from zero, or
            // when v and vMax have opposite signs, or when vMax is 0. For example, vMax.z 20 with
            // v.z 10 gives 10 × -10 < 0 and no braking, while v.z 25 gives -5 × -25 > 0. A zero
            // velocity never brakes.
            if ((vMax.x - v.x) * -v.x > 0)//最大速度与速度的符号作梢 大于0说明还未达到最大速度
            {
                if (rate.x > 0) {
                    xA -= decelerate.xUp;
                } else if (rate.x < 0) {
                    xA += decelerate.xDown;
                }
                // Braking grows with the square of the rate, which is not clamped. For example,
                // v.z 25 against zUp 20 gives rate 1.25 and zA = -1 × (0.5 + 0.5 × 1.5625) =
                // -1.28125, with decelerate.zUp at its default of 1.
                xA *= 0.5f + 0.5f * Mathf.Pow(rate.x, 2);

                if (rate.x == 0)//指令为0另算--匀变
                {
                    xA = -v.x;
                }
            }

            if ((vMax.y - v.y) * -v.y > 0)//最大速度与速度的符号作梢 大于0说明还未达到最大速度
            {
                if (rate.y > 0) {
                    yA -= decelerate.yUp;
                } else if (rate.y < 0) {
                    yA += decelerate.yDown;
                }
                yA *= 0.5f + 0.5f * Mathf.Pow(rate.y, 2);

                if (rate.y == 0)//指令为0另算--匀变
                {
                    yA = -v.y;
                }
            }

            if ((vMax.z - v.z) * -v.z > 0)//最大速度与速度的符号作梢 大于0说明还未达到最大速度
            {
                if (rate.z > 0) {
                    zA -= decelerate.zUp;
                } else if (rate.z < 0) {
                    zA += decelerate.zDown;
                }
                zA *= 0.5f + 0.5f * Mathf.Pow(rate.z, 2);

                if (rate.z == 0)//指令为0另算--匀变
                {
                    zA = -v.z;
                }
            }
            return new Vector3(xA, yA, zA);
        }
    }
    /// <summary>
    /// 计算最后的加速度值
    /// </summary>
    /// <returns></returns>
    internal virtual Vector3 GetAllLocalVelocityChange() {
        float xA;
        float yA;
        float zA;

        Vector3 accelerateV = Accelerate;
        Vector3 decelerateV = Decelerate;
        // When braking and acceleration oppose each other, braking is used alone: accelerate 5
        // against decelerate -1.28 gives -1.28. Same signs or a zero term simply add.
        if (decelerateV.x * accelerateV.x < 0)//减速度抵消了加速度
        {
            xA = decelerateV.x;
        } else {
            xA = decelerateV.x + accelerateV.x;
        }

        if (decelerateV.y * accelerateV.y < 0)//减速度抵消了加速度
        {
            yA = decelerateV.y;
        } else {
            yA = decelerateV.y + accelerateV.y;
        }

        if (decelerateV.z * accelerateV.z < 0)//减速度抵消了加速度
        {
            zA = decelerateV.z;
        } else {
            zA = decelerateV.z + accelerateV.z;
        }
        return new Vector3(xA, yA, zA);
    }
    /// <summary>
    /// 角色死亡重生时复位一下角色
    /// </summary>
    internal void InitMovement() {
        // Clearing both velocities first means the subclass Init starts from rest.
        Rigidbody.velocity = Vector3.zero;
        Rigidbody.angularVelocity = Vector3.zero;

        Init();
    }
    public virtual void UpdateMovement() {
        // Uses the fixed time step rather than the frame time, and turns before moving.
        UpdateTurn(Time.fixedDeltaTime);
        UpdateVelocity(Time.fixedDeltaTime);
    }
}
