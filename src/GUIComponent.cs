/*
 * Four serializable integer identifiers, Health through Init, valued zero to three.
 */
using System;

[Serializable]
public enum GUIComponent : int{
    Health = 0,
    Bullet = 1,
    Clip = 2,
    Init = 3,
}
