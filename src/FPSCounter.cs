/*
 * Measures the frame rate in a looping coroutine started by Start. Every frequency seconds it
 * divides the frames counted by the real time that passed, then publishes the rounded figure as
 * FramesPerSec and as the static fps string.
 */
using UnityEngine;
using System.Collections;

public class FPSCounter : MonoBehaviour
{
    public static string fps;
    public float frequency = 0.5F;
    public int FramesPerSec{ get; protected set; }
  
    void Start()
    {
        fps = string.Empty;
        StartCoroutine(FPS());
    }
  
    private IEnumerator FPS() {
        for(;;){
            // Capture frame-per-second
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            // For example, 30 frames over 0.5 seconds gives 60. Because WaitForSeconds uses scaled
            // time, no new value appears while Time.timeScale is 0.
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;
      
            // Display it
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            fps = FramesPerSec.ToString() + " fps";
        }
    }
}
