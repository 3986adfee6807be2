using UnityEngine;

public enum ActionState { ActionNotRunning = 0, ActionRun, ActionPause, ActionComplete};
public enum eFadeConditions { NoFade = 0, FadeInOnly, FadeOutOnly, FadeInAndOut};
