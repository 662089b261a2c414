/*
 * Two blend choices for shafts: Screen is zero, Add is one.
 */
using System;

[Serializable]
public enum ShaftsScreenBlendMode : int{
    Screen = 0,
    Add = 1,
}
