/*
 * Reads a mouse drag each frame and turns it into world directions relative to the main camera.
 * Movement always follows the camera's level forward, and turning follows the drag from the press
 * point.
 */
using UnityEngine;

public class Joystick : ADirectionController {

    private Vector2 start_pos;//触摸点位置

    void Start() {
        ImageFit();
    }

    void Update() {
        JoystickControll();
    }

    void JoystickControll() {
        Vector3 cameraRight = Camera.main.transform.right;
        // Crossing camera right with world up gives a level forward, so a tilted camera still
        // yields a horizontal direction.
        Vector3 cameraForward = Vector3.Cross(cameraRight, Vector3.up).normalized;

        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            start_pos = Input.mousePosition;
        }
        if (Input.GetKey(KeyCode.Mouse0)) {
            //joystick运动啊
            Vector2 curPos = Input.mousePosition;
            var dPos = curPos - start_pos;
            // Screen pixels map onto the ground plane: dragging 30 px right and none up gives
            // camera right × 30, a 90° turn order when the vehicle faces the camera's forward.
            var dirV = (cameraForward * dPos.y + cameraRight * dPos.x);//为转向指令

            moveOrder_WorldDirection = cameraForward;
            turnOrder_WorldDirection = dirV;
        } else {
            moveOrder_WorldDirection = cameraForward;
            turnOrder_WorldDirection = (Vector3.zero);
        }
        if (Input.GetKeyUp(KeyCode.Mouse0)) {
            start_pos = Vector2.zero;
            moveOrder_WorldDirection = cameraForward;
            turnOrder_WorldDirection = (Vector3.zero);
        }
    }

    private void OnDisable() {
        moveOrder_WorldDirection = Vector3.zero;
        turnOrder_WorldDirection = Vector3.zero;
    }

    public void Exit() {

    }

    private void ImageFit() {
    }




}
