/*
 * Plain stand-in for the TrueVision3D 6.5 engine: the value types and constants the game uses.
 * They only carry numbers; nothing here talks to a graphics device.
 */
namespace MTV3D65
{
    /// <summary>
    /// Plain field structs and enums shared by the other stubs: a default TV_3DVECTOR is 0, 0, 0,
    /// which TVPath.GetNode returns outside the path, and TVScene.MousePick tests
    /// TV_OBJECT_LANDSCAPE in its objectType argument as a bit flag.
    /// </summary>
    public struct TV_2DVECTOR
    {
        public float x;
        public float y;

        public TV_2DVECTOR(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct TV_3DVECTOR
    {
        public float x;
        public float y;
        public float z;

        public TV_3DVECTOR(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct TV_COLOR
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public TV_COLOR(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    /// <summary>
    /// What TVTextureFactory.GetTextureInfo reports about a loaded texture.
    /// </summary>
    public struct TV_TEXTURE
    {
        public int Width;
        public int Height;
    }

    public enum CONST_TV_ANGLE
    {
        TV_ANGLE_RADIAN,
        TV_ANGLE_DEGREE
    }

    public enum CONST_TV_BLENDINGMODE
    {
        TV_BLEND_NO,
        TV_BLEND_ALPHA
    }

    public enum CONST_TV_KEY
    {
        TV_KEY_A,
        TV_KEY_D,
        TV_KEY_S,
        TV_KEY_W,
        TV_KEY_UP,
        TV_KEY_DOWN,
        TV_KEY_LEFT,
        TV_KEY_RIGHT,
        TV_KEY_LEFTSHIFT
    }

    public enum CONST_TV_LIGHTINGMODE
    {
        TV_LIGHTING_NONE,
        TV_LIGHTING_MANAGED
    }

    public enum CONST_TV_MULTISAMPLE_TYPE
    {
        TV_MULTISAMPLE_NONE,
        TV_MULTISAMPLE_2_SAMPLES,
        TV_MULTISAMPLE_3_SAMPLES,
        TV_MULTISAMPLE_4_SAMPLES,
        TV_MULTISAMPLE_5_SAMPLES,
        TV_MULTISAMPLE_6_SAMPLES,
        TV_MULTISAMPLE_7_SAMPLES,
        TV_MULTISAMPLE_8_SAMPLES,
        TV_MULTISAMPLE_9_SAMPLES,
        TV_MULTISAMPLE_10_SAMPLES,
        TV_MULTISAMPLE_11_SAMPLES,
        TV_MULTISAMPLE_12_SAMPLES,
        TV_MULTISAMPLE_13_SAMPLES,
        TV_MULTISAMPLE_14_SAMPLES,
        TV_MULTISAMPLE_15_SAMPLES,
        TV_MULTISAMPLE_16_SAMPLES
    }

    public enum CONST_TV_OBJECT_TYPE
    {
        TV_OBJECT_MESH = 1,
        TV_OBJECT_LANDSCAPE = 2
    }

    public enum CONST_TV_RENDERMODE
    {
        TV_SOLID,
        TV_LINE
    }

    public enum CONST_TV_WATERMARKPLACE
    {
        TV_BOTTOM_RIGHT,
        TV_BOTTOM_LEFT,
        TV_TOP_RIGHT,
        TV_TOP_LEFT
    }

    public enum CONST_TV_LANDSCAPE_PRECISION
    {
        TV_PRECISION_LOW,
        TV_PRECISION_AVERAGE,
        TV_PRECISION_HIGH
    }
}
