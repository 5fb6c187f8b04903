/*
 * Plain stand-in for the TrueVision3D 6.5 engine: sky sphere and fog. It keeps their settings and
 * draws nothing.
 */
namespace MTV3D65
{
    /// <summary>
    /// Only the sky-sphere enabled flag can be read back; SkySphere_Render is empty here, whereas
    /// TrueVision3D's draws the sky sphere.
    /// </summary>
    public class TVAtmosphere
    {
        private int _SkySphereTexture;
        private bool _SkySphereEnabled;
        private bool _FogEnabled;
        private float _FogStart;
        private float _FogEnd;
        private float _FogDensity;
        private TV_COLOR _FogColor;

        public void SkySphere_SetTexture(int texture)
        {
            _SkySphereTexture = texture;
        }

        public void SkySphere_Enable(bool enable)
        {
            _SkySphereEnabled = enable;
        }

        public bool SkySphere_IsEnabled()
        {
            return _SkySphereEnabled;
        }

        public void SkySphere_Render()
        {
        }

        public void Fog_Enable(bool enable)
        {
            _FogEnabled = enable;
        }

        public void Fog_SetParameters(float start, float end, float density)
        {
            _FogStart = start;
            _FogEnd = end;
            _FogDensity = density;
        }

        public void Fog_SetColor(float r, float g, float b)
        {
            _FogColor = new TV_COLOR(r, g, b, 1);
        }
    }
}
