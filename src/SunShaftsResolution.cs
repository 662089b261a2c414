/*
 * Three resolution steps, Low through High, valued zero to two ascending.
 */
using System;

[Serializable]
public enum SunShaftsResolution : int{
    Low = 0,
    Normal = 1,
    High = 2,
}
