using System;
using SLua;
using UnityEngine;

namespace Game.Core
{
    /// <summary>
    /// Singleton that tutorial scripts use to lock camera input and to hook selection, drag, press
    /// and cancel events.
    /// </summary>
    [CustomLuaClass]
    public class GuideManager
    {
        public static readonly GuideManager Instance = new GuideManager();
        public Action<GameObject> ObjectSelected;

        /// <summary>
        /// Requires ZoomCam.Instance to exist; unlike SetDragLocked, there is no null check here.
        /// </summary>
        public void MoveCameraTo(Vector3 a, float b)
        {
            ZoomCam.Instance.SetMovePos(a, b);
        }

        /// <summary>
        /// Also sets zoomLocked to the same value. dragLocked is not touched here and has its own
        /// setter.
        /// </summary>
        public void SetDragLocked(bool a)
        {
            if (null != ZoomCam.Instance)
            {
                ZoomCam.Instance.CanDrag = !a;
            }
            ZoomLocked(a);
        }
        private bool dragLocked;
        public bool DragLocked()
        {
            return dragLocked;
        }
        public void DragLocked(bool a)
        {
            dragLocked = a;
        }
        private bool zoomLocked;
        public bool ZoomLocked()
        {
            return zoomLocked;
        }
        public void ZoomLocked(bool a)
        {
            zoomLocked = a;
        }
        public void RaiseObjectSelected(GameObject a)
        {
            // Every Raise method does nothing when no handler is attached.
            if (null != ObjectSelected)
            {
                ObjectSelected(a);
            }
        }

        public Action DragBegan;

        public void RaiseDragBegan()
        {
            if (null != DragBegan)
            {
                DragBegan();
            }
        }

        public Action DragEnded;

        public void RaiseDragEnded()
        {
            if (null != DragEnded)
            {
                DragEnded();
            }
        }

        public Action PressStarted;

        public void RaisePressStarted()
        {
            if (null != PressStarted)
            {
                PressStarted();
            }
        }

        public Action PressEnded;

        public void RaisePressEnded()
        {
            if (null != PressEnded)
            {
                PressEnded();
            }
        }

        public Action Cancelled;

        public void RaiseCancelled()
        {
            if (null != Cancelled)
            {
                Cancelled();
            }
        }

        public Action Finished;
    }
}
