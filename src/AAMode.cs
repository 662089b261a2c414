/*
 * Integer-backed enum listing six antialiasing choices, numbered zero through five.
 */
using System;

[Serializable]
public enum AAMode : int{
    FXAA2 = 0,
    FXAA1PresetA = 1,
    FXAA1PresetB = 2,
    NFAA = 3,
    SSAA = 4,
    DLAA = 5,
}
