/*
 * Two correction modes: Simple is zero and Advanced is one.
 */
using System;

[Serializable]
public enum ColorCorrectionMode : int{
    Simple = 0,
    Advanced = 1,
}
