/*
 * Declares two plain enums whose values count up from zero: a set of named colors and four kinds
 * of selection.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public enum Colors
{
    aqua,
    black,
    blue,
    brown,
    cyan,
    darkblue,
    fuchsia,
    green,
    grey,
    lightblue,
    lime,
    magenta,
    maroon,
    navy,
    olive,
    purple,
    red,
    silver,
    teal,
    white,
    yellow
}

public enum SelectionType
{
    Background,
    Song,
    Time,
    Character
}
