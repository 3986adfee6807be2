/*
 * Declares the scroll modes None, Vertical, Horizontal and All, numbered from zero.
 */
using UnityEngine;

public enum eScrollType { ScorllNone = 0, ScorllVertical, ScorllHorizontal, ScorllAll }
