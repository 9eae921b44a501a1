/*
 * Checks the map test scene's input: left clicks set the navigation destination where they hit the
 * ground, right drag turns the camera, the wheel zooms, and F5 and F6 change motion blur.
 */
using GameStart;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MapTestTests
{
    /// <summary>
    /// Measures from the camera to a point one unit above the controlled object, which is the
    /// distance the zoom checks compare against.
    /// </summary>
    static float CameraDistance()
    {
        return (Camera.main.transform.position - (MapTestSceneMain.Instance.transform.position + Vector3.up)).magnitude;
    }

    [Fact]
    public void ClickMovesDragOrbitsWheelZoomsKeysSetBlur()
    {
        TestScene.Load(Scenes.MapTest);
        NavMeshAgent agent = MapTestSceneMain.Instance.GetComponent<NavMeshAgent>();

        Launcher.Run("mouse 0 down 640 300");
        Launcher.Run("mouse 0 up 640 300");
        Assert.Equal(0f, agent.destination.y, 3);
        Assert.Equal(0f, agent.destination.x, 3);
        Assert.True(agent.destination.z > Camera.main.transform.position.z);
        Vector3 onGround = agent.destination;
        // A click on the sky hits nothing and leaves the destination as it was.
        Launcher.Run("mouse 0 down 640 719");
        Launcher.Run("mouse 0 up 640 719");
        Assert.Equal(onGround, agent.destination);

        Launcher.Run("mouse 1 down");
        Launcher.Run("axis Mouse X 2");
        Launcher.Run("mouse 1 up");
        Assert.Equal(10f, Camera.main.transform.eulerAngles.y, 2);

        // The axis is set again before every frame, since the reading counts per frame. The camera
        // is expected to sit at distance 2 after ten inward steps and at 30 after forty outward
        // ones.
        for (int i = 0; i < 10; i++) { Input.SetAxis("Mouse ScrollWheel", 0.1f); Engine.RunFrame(); }
        Assert.Equal(2f, CameraDistance(), 3);
        for (int i = 0; i < 40; i++) { Input.SetAxis("Mouse ScrollWheel", -0.1f); Engine.RunFrame(); }
        Assert.Equal(30f, CameraDistance(), 3);

        Launcher.Run("key F5 down");
        Launcher.Run("key F5 up");
        Assert.Equal(0f, MotionBlur.Instance.blurAmount);
        Launcher.Run("key F6 down");
        Launcher.Run("key F6 up");
        Assert.Equal(0.8f, MotionBlur.Instance.blurAmount);
    }
}
