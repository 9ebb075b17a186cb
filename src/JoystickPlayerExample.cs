/*
 * Pushes a rigidbody across the ground plane from joystick input on each physics step.
 */
using UnityEngine;

public class JoystickPlayerExample : MonoBehaviour
{
	public float speed;
	public VariableJoystick variableJoystick;
	public Rigidbody rb;
	
    public void FixedUpdate()
    {
		Vector3 direction = Vector3.forward * variableJoystick.Vertical + Vector3.right * variableJoystick.Horizontal;
		// VelocityChange ignores mass. With speed 10, a 0.02 s step and full forward stick, each
		// step adds 0.2 units/s.
		rb.AddForce(direction * speed * Time.fixedDeltaTime, ForceMode.VelocityChange);
	}
}
