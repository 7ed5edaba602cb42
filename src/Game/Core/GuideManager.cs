/*
 * A singleton that drives the guide flow. It moves or locks the camera through ZoomCam.Instance
 * and keeps two in-memory lock flags. It also holds public Action fields that guide code assigns
 * and game code fires. Each invoke wrapper calls its handler only when one is attached, so firing
 * an event with no listener does nothing.
 */
using System;
using SLua;
using UnityEngine;

namespace Game.Core
{
    [CustomLuaClass]
    public class GuideManager
    {
        public static readonly GuideManager Instance = new GuideManager();
        /// <summary>
        /// The only callback that takes an argument: ClickUICallBack passes the clicked GameObject
        /// straight through.
        /// </summary>
        public Action<GameObject> clickUICallBack;

        /// <summary>
        /// Requires ZoomCam.Instance to exist; unlike LockCamera, there is no null check here.
        /// </summary>
        public void MoveCamera(Vector3 a, float b)
        {
            ZoomCam.Instance.SetMovePos(a, b);
        }

        /// <summary>
        /// Locking turns ZoomCam dragging off, and unlocking turns it back on. The guide lock flag
        /// is updated even when no ZoomCam exists, so GetGuideLockCamera can report a lock that no
        /// camera received.
        /// </summary>
        public void LockCamera(bool a)
        {
            if (null != ZoomCam.Instance)
            {
                ZoomCam.Instance.CanDrag = !a;
            }
            SetGuideLockCamera(a);
        }
        /// <summary>
        /// Backs the IsSelectCard getter and setter; nothing else here reads or writes it.
        /// </summary>
        private bool dragLocked;
        public bool GetIsSelectCard()
        {
            return dragLocked;
        }
        public void SetIsSelectCard(bool a)
        {
            dragLocked = a;
        }
        /// <summary>
        /// Written by LockCamera through SetGuideLockCamera; calling SetGuideLockCamera directly
        /// changes only this flag and leaves ZoomCam untouched.
        /// </summary>
        private bool zoomLocked;
        public bool GetGuideLockCamera()
        {
            return zoomLocked;
        }
        public void SetGuideLockCamera(bool a)
        {
            zoomLocked = a;
        }
        public void ClickUICallBack(GameObject a)
        {
            // Every CallBack method does nothing when no handler is attached.
            if (null != clickUICallBack)
            {
                clickUICallBack(a);
            }
        }

        public Action click3dCallBack;

        public void Click3DCallBack()
        {
            if (null != click3dCallBack)
            {
                click3dCallBack();
            }
        }

        public Action dragUICallBack;

        public void DragUICallBack()
        {
            if (null != dragUICallBack)
            {
                dragUICallBack();
            }
        }

        public Action dragScreenCallBack;

        public void DragScreenCallBack()
        {
            if (null != dragScreenCallBack)
            {
                dragScreenCallBack();
            }
        }

        public Action moveCameraCallBack;

        public void MoveCameraCallBack()
        {
            if (null != moveCameraCallBack)
            {
                moveCameraCallBack();
            }
        }

        public Action baseBuildHalfHpCallBack;

        public void BaseBuildHalfHpCallBack()
        {
            if (null != baseBuildHalfHpCallBack)
            {
                baseBuildHalfHpCallBack();
            }
        }

        /// <summary>
        /// Public like the others, so any code holding the instance can assign or invoke it
        /// directly.
        /// </summary>
        public Action baseDeathCallBack;
    }
}
