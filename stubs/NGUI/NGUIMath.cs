// Stand-in for the UI library (NGUI): NGUIMath, rectangle and screen-space arithmetic.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>The shift that brings the rect (min, max) inside the area (min, max); zero when it is inside already. A rect larger than the area is centred on it.</summary>
    public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentX = maxRect.x - minRect.x, contentY = maxRect.y - minRect.y;
        float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
        if (contentX > areaX) offset.x = (minArea.x + maxArea.x - minRect.x - maxRect.x) * 0.5f;
        else if (minRect.x < minArea.x) offset.x = minArea.x - minRect.x;
        else if (maxRect.x > maxArea.x) offset.x = maxArea.x - maxRect.x;
        if (contentY > areaY) offset.y = (minArea.y + maxArea.y - minRect.y - maxRect.y) * 0.5f;
        else if (minRect.y < minArea.y) offset.y = minArea.y - minRect.y;
        else if (maxRect.y > maxArea.y) offset.y = maxArea.y - maxRect.y;
        return offset;
    }

    /// <summary>A screen position as a local position under <paramref name="relativeTo"/>, through the camera that draws its layer.</summary>
    public static Vector3 ScreenToPixels(Vector2 pos, Transform relativeTo)
    {
        Camera cam = NGUITools.FindCameraForLayer(relativeTo.gameObject.layer);
        if (cam == null) return new Vector3(pos.x - Screen.width * 0.5f, pos.y - Screen.height * 0.5f, 0f);
        Vector3 world = cam.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f));
        return relativeTo.InverseTransformPoint(world);
    }
}
