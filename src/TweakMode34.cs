/*
 * Two tweak modes: Basic is zero and Complex is one.
 */
using System;

[Serializable]
public enum TweakMode34 : int{
    Basic = 0,
    Complex = 1,
}
