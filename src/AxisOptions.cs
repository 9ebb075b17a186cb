/*
 * Three axis choices: both, horizontal only, or vertical only.
 */
using UnityEngine;

public enum AxisOptions
{
    Both,
    Horizontal,
    Vertical
}
