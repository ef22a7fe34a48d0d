// Stand-in for the game's engine library TaleWorlds.Library (not rebuilt): only the colours that the mod names.
namespace TaleWorlds.Library
{
    public struct Color
    {
        public Color(float red, float green, float blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public float Red { get; }
        public float Green { get; }
        public float Blue { get; }
    }

    public static class Colors
    {
        public static readonly Color Yellow = new Color(1f, 1f, 0f);
        public static readonly Color Red = new Color(1f, 0f, 0f);
    }
}
