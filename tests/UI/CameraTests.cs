/*
 * Drives the ZoomCam rig with simulated touches, keys and UICameraEvent drag callbacks, running
 * frames through PlayerLoop between inputs. It then reads results from the rig's transform (pan)
 * and the main camera's local transform (zoom). Each test builds a fresh world and rig, and its
 * finally block clears simulated touches, guide hooks and the camera lock and removes the rig,
 * because that state outlives the test.
 */
using Game.Core;
using UnityEngine;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// Builds a touch in its Moved phase at height 100 whose x moved by dx this frame. Two fingers
    /// with opposite dx either spread apart (100 with -10 and 300 with +10) or close in (the
    /// reverse), which is the pinch the rig reads.
    /// </summary>
    internal static Touch Finger(float x, float dx)
    {
        Touch t = new Touch();
        t.position = new Vector2(x, 100f);
        t.deltaPosition = new Vector2(dx, 0f);
        t.phase = TouchPhase.Moved;
        return t;
    }

    [Fact]
    public void TheRigZoomsAndPansWithinItsBoundsAndGlidesToAPoint()
    {
        World.Fresh();
        ZoomCam zoom = UiKit.CameraRig();
        Transform cam = Camera.main.transform;
        int dragHooks = 0;
        // Counts calls to the guide's drag-screen hook; the whole drag sequence below is expected
        // to raise it once.
        GuideManager.Instance.dragScreenCallBack = () => dragHooks++;
        try
        {
            // Spreading two fingers zooms in (local z up) until maxDistance.
            Input.SimulateTouches(Finger(100f, -10f), Finger(300f, 10f));
            // Three frames bring z only into the -30..-26 window, so zoom is applied a little per
            // frame while the fingers move.
            PlayerLoop.Run(3);
            float zoomed = cam.localPosition.z;
            Assert.True(zoomed > -30f && zoomed < -26f, "z " + zoomed);
            // Sixty more frames of spreading end exactly on maxDistance, so the zoom is clamped
            // there rather than overshooting.
            PlayerLoop.Run(60);
            Assert.Equal(zoom.maxDistance, cam.localPosition.z);
            Input.SimulateTouches();

            // The down arrow zooms back out.
            Input.SimulateKey(KeyCode.DownArrow, true);
            // Although the key is held for 60 frames, the expected result is a single
            // keyUpDownStep below maxDistance (within 0.1), so the step is taken once per press.
            PlayerLoop.Run(60);
            Input.SimulateKey(KeyCode.DownArrow, false);
            PlayerLoop.RunFrame();
            UiKit.AssertNear(zoom.maxDistance - zoom.keyUpDownStep, cam.localPosition.z, 0.1f);

            // A drag pans: horizontal along z, vertical along -x, each clamped.
            UICameraEvent.onDragStart(null);
            UICameraEvent.onDrag(null, new Vector2(40f, 0f));
            // A 40-pixel horizontal drag moves the rig 2 units along z, which is 0.05 units per
            // pixel in this setup.
            Assert.Equal(2f, zoom.transform.position.z, 3);
            UICameraEvent.onDrag(null, new Vector2(1000f, -1000f));
            // Dragging by (+1000, -1000) overshoots both axes; the rig lands exactly on (maxX, 0,
            // maxZ), so x and z are clamped separately and y stays 0.
            Assert.Equal(new Vector3(zoom.maxX, 0f, zoom.maxZ), zoom.transform.position);
            UICameraEvent.onDragEnd(null);
            // A drag after onDragEnd leaves the rig where it is.
            UICameraEvent.onDrag(null, new Vector2(-40f, 0f));
            Assert.Equal(zoom.maxZ, zoom.transform.position.z);
            Assert.Equal(1, dragHooks);

            // Glides to a point at its speed per fixed step.
            zoom.SetMovePos(new Vector3(-5f, 0f, -5f), 0.5f);
            // After 10 frames at speed 0.5 the glide is still under way; after 60 more it reports
            // complete, within the 1-unit tolerance checked here.
            PlayerLoop.Run(10);
            Assert.False(zoom.IsMoveComplete());
            PlayerLoop.Run(60);
            Assert.True(zoom.IsMoveComplete());
            Assert.True(Vector3.Distance(new Vector3(-5f, 0f, -5f), zoom.transform.position) <= 1f);
        }
        finally
        {
            Input.SimulateTouches();
            GuideManager.Instance.dragScreenCallBack = null;
            UiKit.Remove(zoom);
        }
    }

    [Fact]
    public void LockedOrPinchingRigsIgnoreDragsAndZoomOutStopsAtItsBound()
    {
        World.Fresh();
        ZoomCam zoom = UiKit.CameraRig();
        Transform cam = Camera.main.transform;
        try
        {
            // A drag begun while the guide locks the camera stays inert, even once unlocked.
            GuideManager.Instance.LockCamera(true);
            // The drag opens while locked; the unlock that follows does not make the second onDrag
            // pan, and z stays 0.
            UICameraEvent.onDragStart(null);
            UICameraEvent.onDrag(null, new Vector2(40f, 0f));
            GuideManager.Instance.LockCamera(false);
            UICameraEvent.onDrag(null, new Vector2(40f, 0f));
            UICameraEvent.onDragEnd(null);
            Assert.Equal(0f, zoom.transform.position.z);

            // While two fingers pinch, a drag does not pan; pinching in stops at minDistance.
            Input.SimulateTouches(Finger(100f, 10f), Finger(300f, -10f));
            // This drag opens with two fingers down. Its onDrag during the pinch is ignored, but
            // once the touches are gone and a frame has run, the same open drag pans 2 units.
            UICameraEvent.onDragStart(null);
            PlayerLoop.Run(3);
            UICameraEvent.onDrag(null, new Vector2(40f, 0f));
            Assert.Equal(0f, zoom.transform.position.z);
            PlayerLoop.Run(60);
            Assert.Equal(zoom.minDistance, cam.localPosition.z);
            Input.SimulateTouches();
            PlayerLoop.RunFrame();
            UICameraEvent.onDrag(null, new Vector2(40f, 0f));
            Assert.Equal(2f, zoom.transform.position.z, 3);
        }
        finally
        {
            Input.SimulateTouches();
            GuideManager.Instance.LockCamera(false);
            UiKit.Remove(zoom);
        }
    }
}
