/*
 * Plain stand-in for the TrueVision3D 6.5 engine: lights. It hands out light ids and keeps their
 * direction, colours and whether they are on; nothing is lit.
 */
using System.Collections.Generic;

namespace MTV3D65
{
    public class TVLightEngine
    {
        private class Light
        {
            public string Name;
            public TV_3DVECTOR Direction;
            public TV_COLOR Diffuse;
            public TV_COLOR Ambient;
            public TV_COLOR Specular;
            public bool Enabled;
        }

        /// <summary>
        /// Engine-wide lights; light id n is entry n - 1.
        /// </summary>
        private static List<Light> _Lights = new List<Light>();

        /// <summary>
        /// Makes a light, switched on, with r, g, b as its diffuse colour; returns its id,
        /// counting from 1.
        /// </summary>
        public int CreateDirectionalLight(TV_3DVECTOR direction, float r, float g, float b, string name)
        {
            Light light = new Light();
            light.Name = name;
            light.Direction = direction;
            light.Diffuse = new TV_COLOR(r, g, b, 1);
            light.Enabled = true;
            _Lights.Add(light);
            return _Lights.Count;
        }

        public void SetLightAmbientColor(int light, float r, float g, float b)
        {
            Light found = Find(light);
            if (found != null)
            {
                found.Ambient = new TV_COLOR(r, g, b, 1);
            }
        }

        public void SetLightSpecularColor(int light, float r, float g, float b)
        {
            Light found = Find(light);
            if (found != null)
            {
                found.Specular = new TV_COLOR(r, g, b, 1);
            }
        }

        public void EnableLight(int light, bool enable)
        {
            Light found = Find(light);
            if (found != null)
            {
                found.Enabled = enable;
            }
        }

        private static Light Find(int light)
        {
            if (light < 1 || light > _Lights.Count)
            {
                return null;
            }
            return _Lights[light - 1];
        }
    }
}
