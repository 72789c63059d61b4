/*
 * Steps a tile map through a looping range of frames at a fixed rate and draws either the running
 * frame or the first one. Update must be called regularly: while animating, it advances one frame
 * each time more than 1000/fps milliseconds have passed, and wraps from endFrame back to
 * startFrame. Starting or stopping rewinds to startFrame. The flag passed to DrawMid, not the
 * running state, picks which frame is drawn.
 */
using UnityEngine;

public class AnimatingSymbol
{
    private int startFrame;
    private int endFrame;
    private float fps;

    private PhantomTileMap symbolTileMap;

    private bool isAnimating;

    private float lastUpdateTime;
    private int currentFrame;

    public AnimatingSymbol(PhantomTileMap symbolTileMapIn, int startFrameIn, int endFrameIn, int holdFrameIn, float fpsIn)
    {
        symbolTileMap = symbolTileMapIn;
        startFrame = startFrameIn;
        endFrame = endFrameIn;
        fps = fpsIn;

        isAnimating = false;
        currentFrame = startFrameIn;

        lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
    }

    public void Update()
    {

        if (isAnimating)
        {
            // At 8 fps this is 125 ms, so frames 0 to 5 loop every 750 ms.
            float updateDuration = lastUpdateTime + (1000.0f / fps);

            if (PhantomUtil.PhantomGetTimeMS() > updateDuration)
            {
                lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
                currentFrame++;

                if (currentFrame > endFrame)
                    currentFrame = startFrame;
            }
        }
    }

    public void DrawMid(float xMid, float yMid, bool animating, RenderTransform transform)
    {
        if (animating)
        {
            symbolTileMap.DrawMid(currentFrame, xMid, yMid, transform);
        }
        else
        {
            symbolTileMap.DrawMid(startFrame, xMid, yMid, transform);
        }
    }

    public void StartAnimating()
    {
        isAnimating = true;
        lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
        currentFrame = startFrame;
    }

    public void StopAnimating()
    {
        isAnimating = false;
        currentFrame = startFrame;
    }
}
