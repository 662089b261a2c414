/*
 * Targets numbered from one; value three equals one plus two combined.
 */
using System;

[Serializable]
public enum BokehDestination : int{
    Background = 1,
    Foreground = 2,
    BackgroundAndForeground = 3,
}
