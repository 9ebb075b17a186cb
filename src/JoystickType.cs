/*
 * Three joystick behaviours declared as a plain enum: fixed, floating and dynamic.
 */
using UnityEngine;

public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}
