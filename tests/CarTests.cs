using UnityEngine;
using Xunit;

public class CarTests {
    /// <summary>
    /// Yaw in degrees, taken from the Euler angles of the rotation.
    /// </summary>
    static float Heading(GameObject car) {
        return car.transform.rotation.eulerAngles.y;
    }

    [Fact]
    public void PlayerTurnsTowardTheDragThenDrivesOn() {
        Scene.New();
        var car = Scene.Car("Player", Vector3.zero, typeof(Joystick));
        Input.mousePosition = new Vector3(540, 960, 0);
        Input.SetKey(KeyCode.Mouse0, true);
        Scene.Frames(1);
        // A drag 300 pixels to the right of the press point must turn the car to heading 90, the
        // +x direction, within two frames.
        Input.mousePosition = new Vector3(840, 960, 0);
        Scene.Frames(2);
        Assert.Equal(90, Heading(car), 1);

        // Measured from after the turn, so the 4.5 units along x cover only the 50 driving frames.
        Vector3 start = car.transform.position;
        Scene.Frames(50);
        Vector3 moved = car.transform.position - start;
        Assert.Equal(4.5f, moved.x, 2);
        Assert.Equal(0, moved.z, 2);

        // Letting go keeps the heading the drag set.
        Input.SetKey(KeyCode.Mouse0, false);
        Scene.Frames(50);
        Assert.Equal(90, Heading(car), 1);
    }

    [Fact]
    public void AiChasesWhoBumpedItUntilTheFightEnds() {
        Scene.New();
        var player = Scene.Car("Player", new Vector3(-10, 0, 10), typeof(Joystick));
        var ai = Scene.Car("AI", new Vector3(8, 0, -4), typeof(AIController));
        var other = Scene.Car("Other", new Vector3(10, 0, 20), typeof(Joystick));
        var controller = ai.GetComponent<AIController>();
        Scene.Frames(1);

        // A bump from the player makes the AI target the player's position; 25 frames must bring
        // its nose within 20 degrees of the player.
        Engine.Contact(ai, player);
        Scene.Frames(25);
        Assert.Equal(player.transform.position, controller.TargetPos);
        Assert.True(Vector3.Angle(ai.transform.forward, player.transform.position - ai.transform.position) < 20);

        // A second bump during the fight leaves the target unchanged.
        Engine.Contact(other, ai);
        Scene.Frames(5);
        Assert.Equal(player.transform.position, controller.TargetPos);

        // Waits out Max_FightTime in frames of 0.02 seconds; after that a new bump retargets the
        // AI at the bumper.
        Scene.Frames((int)(GameDefine.Max_FightTime / 0.02f));
        Engine.Contact(other, ai);
        Scene.Frames(2);
        Assert.Equal(other.transform.position, controller.TargetPos);
    }

    [Fact]
    public void MovementLimitsFollowTheOrderAndTheSpeed() {
        Scene.New();
        var movement = Scene.Car("Car", Vector3.zero, typeof(Joystick)).GetComponent<BumperMovent>();
        Scene.Frames(1);
        // After one frame the limit is 20 forward and 0 on the other axes.
        Assert.Equal(new Vector3(0, 0, 20), movement.MaxLocalVelocity);

        // Below the limit, thrust is scaled by how near it is: 10 * (1 - 10 / 20).
        movement.Rigidbody.velocity = new Vector3(0, 0, 10);
        Assert.Equal(5, movement.GetAllLocalVelocityChange().z, 3);

        // Sideways, where the limit is 0, braking takes away the whole speed.
        movement.Rigidbody.velocity = new Vector3(3, 0, 10);
        Assert.Equal(-3, movement.GetAllLocalVelocityChange().x, 3);

        // Past the limit, braking alone: -1 * (0.5 + 0.5 * 1.25²).
        movement.Rigidbody.velocity = new Vector3(0, 0, 25);
        Assert.Equal(-1.28125f, movement.GetAllLocalVelocityChange().z, 3);

        // Thrust set against the order (-5 here) opposes the braking (+0.625): braking wins.
        movement.accelerate.zUp = -10;
        movement.Rigidbody.velocity = new Vector3(0, 0, -5);
        Assert.Equal(0.625f, movement.GetAllLocalVelocityChange().z, 3);
    }
}
