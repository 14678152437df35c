using UnityEngine;

/// <summary>
/// Viewerの管理下にあるViewの状態。
/// </summary>
[System.Serializable]
public class Viewer_Core : BR_FSMState<ViewerState, Viewer>
{
    protected new Viewer GetThis()
    {
        return base.GetThis();
    }
}

/// <summary>
/// 表示中。
/// </summary>
[System.Serializable]
public class Viewer_OPEN : Viewer_Core
{
}

/// <summary>
/// 非表示。
/// </summary>
[System.Serializable]
public class Viewer_CLOSE : Viewer_Core
{
    public override void Enter()
    {
        // Entering CLOSE deactivates the current view and drops the reference, and with no view it
        // only logs.
        base.GetThis().resetParameters();
    }
}

/// <summary>
/// 別のViewControllerに変更中。
/// </summary>
[System.Serializable]
public class Viewer_TRANSITION : Viewer_Core
{
}

/// <summary>
/// 開けている。
/// </summary>
[System.Serializable]
public class Viewer_OPENING : Viewer_Core
{
}

/// <summary>
/// 閉じている。
/// </summary>
[System.Serializable]
public class Viewer_CLOSING : Viewer_Core
{
}
