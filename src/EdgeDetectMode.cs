/*
 * Two edge detection modes: Thin is zero, Thick is one.
 */
using System;

[Serializable]
public enum EdgeDetectMode : int{
    Thin = 0,
    Thick = 1,
}
