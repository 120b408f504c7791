using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
/// <summary>
/// Unity stores enum fields by numeric value, so inserting or reordering members changes saved
/// selections.
/// </summary>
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

[System.Serializable]
public struct Song
{
    public string Title;
    public AudioClip clip;
}

[System.Serializable]
public struct Background
{
    [Header("Sprite in selection menu")]
    public Sprite menuSprite;
    [Header("Background")]
    public Sprite background;
    [Header("Character seats on")]
    public Sprite seat;
    [Header("Clouds or moon or whatever....Name in Hierarchy")]
    public string upperPartAddition;
}

/// <summary>
/// Order fixes stored values; append new members.
/// </summary>
public enum SelectionType
{
    Background,
    Song,
    Time,
    Character
}
