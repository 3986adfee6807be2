/*
 * Declares the easing directions and the curve families an easing action can use.
 */
using UnityEngine;

public enum EaseType { EaseIn = 0, EaseOut, EaseInOut }
public enum EaseActionType { EaseNone = 0, EaseNormal, EaseCubic, EaseExponential, EaseElastic }
