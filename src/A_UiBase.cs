using UnityEngine;

/// <summary>
/// IMGUI layout against a DEFAULT_WIDTH × DEFAULT_HEIGHT reference screen.
/// </summary>
public class A_UiBase : MonoBehaviour
{
    public const float DEFAULT_WIDTH = 1920f;
    public const float DEFAULT_HEIGHT = 1080f;

    public float Y(float f)
    {
        return f * Screen.height / DEFAULT_HEIGHT;
    }

    /// <summary>
    /// With bKeepAspect the height ratio scales x too, so shapes keep their aspect.
    /// </summary>
    public float X(float f, bool bKeepAspect)
    {
        return bKeepAspect ? Y(f) : f * Screen.width / DEFAULT_WIDTH;
    }

    public Rect ScaledRect(float x, float y, float width, float height)
    {
        return new Rect(X(x, false), Y(y), X(width, false), Y(height));
    }

    public float CenteredXPosByWidth(float width)
    {
        return (Screen.width - width) / 2f;
    }

    public int FontSize(float size)
    {
        return (int)Y(size);
    }

    /// <summary>
    /// Covers the screen; with bKeepAspect it has the reference aspect and overflows one side.
    /// </summary>
    public Rect ScreenBackgroundRect(bool bKeepAspect)
    {
        if (!bKeepAspect)
        {
            return BackgroundRect();
        }

        float fScale = Mathf.Max(Screen.width / DEFAULT_WIDTH, Screen.height / DEFAULT_HEIGHT);
        float width = DEFAULT_WIDTH * fScale;
        float height = DEFAULT_HEIGHT * fScale;

        return new Rect(CenteredXPosByWidth(width), (Screen.height - height) / 2f, width, height);
    }

    public Rect BackgroundRect()
    {
        return new Rect(0, 0, Screen.width, Screen.height);
    }
}
