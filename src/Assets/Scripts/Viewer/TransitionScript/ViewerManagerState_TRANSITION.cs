/*
 * A serializable viewer-manager state that adds nothing to ViewerManager_Core.
 */
using System;

[Serializable]
public class ViewerManagerState_TRANSITION : ViewerManager_Core
{
}
