/*
 * Two quality settings numbered one and two; zero names no member.
 */
using System;

[Serializable]
public enum Dof34QualitySetting : int{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}
