// Stand-in for Unity's screen and renderers: Screen, Camera (orthographic, at the origin),
// SpriteRenderer, Sprite, Material and LineRenderer. Nothing is drawn; the start reads them.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 750;
        public static int height { get; private set; } = 1334;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// Half the height of the view, in world units.
        /// </summary>
        public float orthographicSize = 5f;

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Passes z through unchanged, whereas Unity gives the distance from the camera in
            // world units.
            return new Vector3(position.x / UnitsPerPixel + Screen.width / 2f, position.y / UnitsPerPixel + Screen.height / 2f, position.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
        public int sortingOrder;
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class Material : Object
    {
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public float startWidth, endWidth;

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }
}
